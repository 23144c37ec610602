/*
 * Reports the size of the autosave folder in megabytes and can empty that folder; it also exposes
 * the four option modules passed to the constructor. The size is measured lazily and then cached,
 * and PurgeAutosaves clears the cache so that the next call measures again.
 */
using System;
using System.IO;
using SeltaVel.Core.Constants;
using SeltaVel.Core.Logger;
using SeltaVel.Ftd.Autosave;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.PlayerProfiles;


namespace SeltaVel.Ui.Examples.OptionsMenu
{
    public class MiscFtd
    {
        public MVehicleAutosave Autosave { get; }
        public MGameplay_Ftd Gameplay { get; }
        public MGraphicOptions_Ftd Graphics { get; }
        public MPersistence Persistence { get; }

        /// <summary>
        /// -1 means not yet measured; any other value is the cached byte count.
        /// </summary>
        private long _bytes = -1;

        public MiscFtd(MGraphicOptions_Ftd graphics, MGameplay_Ftd gameplay, MPersistence persistence, MVehicleAutosave autosave)
        {
            Autosave = autosave;
            Gameplay = gameplay;
            Graphics = graphics;
            Persistence = persistence;
        }

        public int AutosaveSizeMb()

        {
            if (_bytes == -1)
            {
                // Set to 0 before measuring, so a failed measurement is cached as an empty folder
                // and is not retried until the next purge.
                _bytes = 0;
                try
                {
                    _bytes = AutosaveHelp.DirSize(new DirectoryInfo(Core.Constants.Get.ProfilePaths.ConstructAutosavesDir().ToString()));
                }
                catch (Exception e)
                {
                    AdvLogger.LogException("Caught exception whilst calculating auto-save folder size", e, LogOptions._AlertDevInGame);
                }
            }

            if (_bytes > 0)
            {
                // Returns whole megabytes, truncated: 3,670,016 bytes gives 3.5, which returns 3,
                // and anything under 1 MB returns 0.
                return (int) (_bytes/ 1048576f);
            }

            if (_bytes == 0)
            {
                return 0;
            }

            return -1;

        }


        public void PurgeAutosaves()
        {
            var autosavesPath = Core.Constants.Get.ProfilePaths.ConstructAutosavesDir().ToString();

            // The folder is deleted recursively and then recreated empty; resetting _bytes
            // afterwards makes the next size call measure again.
            Directory.Delete(autosavesPath, true);
            Directory.CreateDirectory(autosavesPath);

            _bytes = -1;
        }
    }
}

/*
 * Builds the sound options tab over an MAudio focus object: a description line, then a table
 * holding three sliders (music volume, overall volume, repetitive-noise reduction), a
 * speed-of-sound toggle and a song-hashtag text field. Each control gets lambdas that read or
 * write one MAudio property, so edits go straight into the focused object. All labels,
 * descriptions and tooltips come from the shared "Options_Sound" localisation file, each with an
 * inline English fallback.
 */
namespace SeltaVel.Ui.Consoles.Examples
{
    using SeltaVel.Core.Help;
    using SeltaVel.Core.Timing;
    using SeltaVel.Effects.MusicManagers;
    using SeltaVel.Localisation;
    using SeltaVel.Localisation.Runtime.FileManagers.Files;
    using SeltaVel.PlayerProfiles;
    using SeltaVel.Ui.Consoles.Getters;
    using SeltaVel.Ui.Consoles.Interpretters.Simple;
    using SeltaVel.Ui.Consoles.Interpretters.Subjective.Choices;
    using SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers;
    using SeltaVel.Ui.Consoles.Interpretters.Subjective.Texts;
    using SeltaVel.Ui.Consoles.Segments;
    using SeltaVel.Ui.Tips;

    public class SoundPanel : SuperScreen<MAudio>
    {
        /// <summary>
        /// Adds no state of its own and hands the window and the MAudio being edited to the base
        /// screen, which exposes the latter as _focus for Build.
        /// </summary>
        public SoundPanel(ConsoleWindow window, MAudio focus)
            : base(window, focus)
        {
        }

        public override Content Name
        {
            get
            {
                // A new Content and ToolTip is built on every read, so both localisation lookups
                // run each time the tab name is asked for.
                return new Content(_locFile.Get("SpecialName", "Sound", true), new ToolTip(_locFile.Get("SpecialDescription", "Change the volume and behaviour of the sound effects and music", true), 200f));
            }
        }

        public override void Build()
        {
            // The explanatory text goes in its own segment at the cursor, ahead of the table that
            // holds the controls.
            CreateStandardSegment(InsertPosition.OnCursor).AddInterpretter(StringDisplay.Quick(_locFile.Get("Tab_Description", "Change the music volume and overall volume of the application.", true)));
            ScreenSegmentTable table = CreateTableSegment(3, 5);
            table.SqueezeTable = false;
            table.SpaceAbove = 20f;
            table.SpaceBelow = 20f;
            // The stored value is a 0 to 1 fraction, but the label shows a percentage: a
            // MusicVolume of 0.35 is multiplied to 35 and passed through Rounding.R0 before
            // formatting. The change description formats the raw fractions, so a step from 0.35 to
            // 0.4 reads "from 0.35 to 0.4". The trailing "music" string is the only argument that
            // differs in kind from the other sliders.
            table.AddInterpretter(new SubjectiveFloatClampedWithBar<MAudio>(M.m<MAudio>(0f), M.m<MAudio>(1f), M.m<MAudio>((MAudio menu) => menu.MusicVolume), M.m<MAudio>(0.05f), _focus, M.m<MAudio>((MAudio menu) => _locFile.Format("Setting_MusicVolume", "<<Music>> volume: {0}%", new object[1] { Rounding.R0(menu.MusicVolume * 100f) })), (MAudio menu, float f) => menu.MusicVolume = f, (MAudio menu, float f) => _locFile.Format("Setting_MusicVolume_Desc", "Change the music volume from {0} to {1}", new object[2] { menu.MusicVolume, f }), M.m<MAudio>(new ToolTip(_locFile.Get("Setting_MusicVolume_Tip", "Change the music volume", true), 200f)), "music"));
            // Built exactly like the music slider but bound to SoundVolume, with "sound" as its
            // trailing string.
            table.AddInterpretter(new SubjectiveFloatClampedWithBar<MAudio>(M.m<MAudio>(0f), M.m<MAudio>(1f), M.m<MAudio>((MAudio menu) => menu.SoundVolume), M.m<MAudio>(0.05f), _focus, M.m<MAudio>((MAudio menu) => _locFile.Format("Setting_SoundVolume", "<<Sound>> volume: {0}%", new object[1] { Rounding.R0(menu.SoundVolume * 100f) })), (MAudio menu, float f) => menu.SoundVolume = f, (MAudio menu, float f) => _locFile.Format("Setting_SoundVolume_Desc", "Change the overall volume from {0} to {1}", new object[2] { menu.SoundVolume, f }), M.m<MAudio>(new ToolTip(_locFile.Get("Setting_SoundVolume_Tip", "Change the overall volume", true), 200f)), "sound"));
            // Same 0 to 1 slider pattern bound to RepetativeNoiseReduction; per its tooltip, 0
            // keeps sounds at constant volume and higher values attenuate repeating sounds faster.
            table.AddInterpretter(new SubjectiveFloatClampedWithBar<MAudio>(M.m<MAudio>(0f), M.m<MAudio>(1f), M.m<MAudio>((MAudio menu) => menu.RepetativeNoiseReduction), M.m<MAudio>(0.05f), _focus, M.m<MAudio>((MAudio menu) => _locFile.Format("Setting_Reduction", "<<Reduction>> of repetitive noises: {0}%", new object[1] { Rounding.R0(menu.RepetativeNoiseReduction * 100f) })), (MAudio menu, float f) => menu.RepetativeNoiseReduction = f, (MAudio menu, float f) => _locFile.Format("Setting_Reduction_Desc", "Change the repetative noise reduction from {0} to {1}", new object[2] { menu.RepetativeNoiseReduction, f }), M.m<MAudio>(new ToolTip(_locFile.Get("Setting_Reduction_Tip", "Setting this high means that repeating sounds like ship creak, turrets, missiles, altitude effects, engines and thrusters will be attenuated over time so that you no longer hear them. Putting it to 0 means that sounds will maintain a constant volume. The higher the number, the faster the attenuation of loud sounds.", true), 200f)), "reduction"));
            // The setter and getter lambdas both go through EnableSpeedOfSoundDelays on the
            // focused MAudio, so the toggle always shows the stored flag.
            table.AddInterpretter(SubjectiveToggle<MAudio>.Quick(_focus, _locFile.Get("Setting_UseMach", "Use speed of sound", true), new ToolTip(_locFile.Get("Setting_UseMach_Tip", "When active distant sounds will be heard with a delay", true), 200f), (MAudio I, bool b) => I.EnableSpeedOfSoundDelays = b, (MAudio I) => I.EnableSpeedOfSoundDelays));
            // The tooltip appends MusicHashTagHelp.HashTagFieldDescription to the localised intro
            // through the {0} placeholder.
            table.AddInterpretter(TextInput<MAudio>.Quick(_focus, M.m<MAudio>((MAudio I) => I.SongHashTags), _locFile.Get("Info_SongHashtags", "Song hashtags", true), new ToolTip(_locFile.Format("Info_SongHashtags_Tip", "Choose songs you want to permanently add to your music selection.\n\n{0}", new object[1] { MusicHashTagHelp.HashTagFieldDescription }), 200f), delegate (MAudio I, string s)
            {
                // Music is retriggered only when the text actually changes, so committing the same
                // hashtags again leaves current playback alone.
                if (I.SongHashTags != s)
                {
                    I.SongHashTags = s;
                    // The hashtags are assigned before the retrigger, so the new music selection
                    // sees the updated value.
                    new GameEvents().__RetriggerMusic();
                }
            }));
        }

        /// <summary>
        /// Static, so every SoundPanel shares one localisation file, looked up once when the type
        /// is initialised.
        /// </summary>
        public static ILocFile _locFile = Loc.GetFile("Options_Sound");
    }
}

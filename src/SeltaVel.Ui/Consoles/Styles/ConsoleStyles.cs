/*
 * Keeps one lazily created set of console UI styles and rebuilds it when its resources change. A
 * master resource asset is loaded and copied into a per-player asset. That copy is then fitted to
 * the player's UI profile with generated icon textures and size overrides. UiBuilder turns the
 * copy into the built style asset, and UiStyler is prepared from the result. Reading either
 * resource asset through the interface marks the styles stale, so the next read of Styles or
 * Styler rebuilds before returning.
 */
using SeltaVel.Core.Logger;
using SeltaVel.Core.ResourceAccess;
using SeltaVel.Core.Timing;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.IconMaking;
using UnityEngine;
using Object = UnityEngine.Object;

namespace SeltaVel.Ui.Consoles.Styles
{
    public class ConsoleStyles : IConsoleStyles
    {
        private static IConsoleStyles _instance;
        private readonly SO_UiResources _masterResources;
        private SO_UiResources _playerAdjustedResources;
        private readonly SO_BuiltUi _styles;
        private readonly UiStyler _styler;
        /// <summary>
        /// Starts true, so the first read of Styles or Styler runs a rebuild even though the
        /// constructor has already built once.
        /// </summary>
        private bool _resourceDirty = true;
        public static IConsoleStyles Instance => _instance ?? (_instance = new ConsoleStyles());

        /// <summary>
        /// These sizes read the player-adjusted copy, so they reflect profile overrides rather than
        /// the master asset's values.
        /// </summary>
        public int FontSize => _playerAdjustedResources.FontSize;
        public int BorderPixels => _playerAdjustedResources.Hud.BorderPixels;
        public int RimPlusBorderPixels => _playerAdjustedResources.Hud.RimPlusBorder;
        public int RimPixels => _playerAdjustedResources.Hud.RimPixels;
        public float HudKeyDimension => _playerAdjustedResources.HudKeyDimension;
        public float HudKeyButtonDimension => _playerAdjustedResources.HudKeyButtonDimension;
        public int HudSpacing => _playerAdjustedResources.Hud.SpacingPixels;

        /// <summary>
        /// calculates how wide an object that has this many elements will be.
        /// </summary>
        /// <param name="elements"></param>
        /// <returns></returns>
        public float HudSize(int elements)
        {
            // Keys plus the gaps between them. For example, a key size of 40, spacing of 4 and 3
            // elements give 40*3 + 4*2 = 128. With 0 elements the result is minus one spacing.
            return HudKeyDimension * elements + (HudSpacing * (elements - 1));
        }

        /// <summary>
        /// Calculates how wide button objects with this many elements will be.
        /// </summary>
        /// <param name="elements"></param>
        /// <returns></returns>
        public float HudButtonSize(int elements)
        {
            // Same formula with the button key size: 80, spacing 4 and 2 elements give 160 + 4 =
            // 164.
            return HudKeyButtonDimension * elements + (HudSpacing * (elements - 1));
        }
        
        /// <summary>
        /// Returns an absolute rectangle starting at a particular position. Useful for HUD
        /// </summary>
        /// <param name="position"></param>
        /// <param name="width">Width</param>
        /// <param name="height">Height</param>
        /// <returns></returns>
        public Rect GetRect(RectPosition position, float width, float height)
        {
            // Each corner is inset from the screen edges by the rim plus border, with y measured
            // down from the top. For example, a 1920-wide screen, an inset of 6 and a width of 200
            // put a TopRight rect at x = 1920 - 6 - 200 = 1714.
            int rimPlusBorder = RimPlusBorderPixels;
            switch (position)
            {
                case RectPosition.TopLeft:
                    return new Rect(rimPlusBorder, rimPlusBorder, width, height);
                case RectPosition.TopRight:
                    return new Rect(Screen.width - rimPlusBorder - width, rimPlusBorder, width, height);
                case RectPosition.BottomLeft:
                    return new Rect(rimPlusBorder, Screen.height - rimPlusBorder - height, width, height);
                default:
                    // Any position not matched above is placed at the bottom-right corner.
                    return new Rect(Screen.width - rimPlusBorder - width, Screen.height - rimPlusBorder - height, width, height);
            }
        }

        //padding and margin
        public RectOffset CommonMargin => _playerAdjustedResources.CommonMargin;
        public RectOffset CommonPadding => _playerAdjustedResources.CommonPadding;
        public float HeightOfCommonStyles => _playerAdjustedResources.Buttons.HeightOfCommonStyles;

        /// <summary>
        /// Handing out the asset lets callers change it, so the getter marks the styles stale. The
        /// rebuild that follows recopies master into the player asset only when the master's own
        /// Dirty flag is set.
        /// </summary>
        SO_UiResources IConsoleStyles.MasterResources
        {
            get
            {
                AdvLogger.LogInfo("$Access made to the master resources. Setting dirty flag.", LogOptions.OnlyInDeveloperLog);
                _resourceDirty = true;
                return _masterResources;
            }
        }

        SO_UiResources IConsoleStyles.PlayerAdjustedResources
        {
            get
            {
                AdvLogger.LogInfo("$Access made to the player adjusted resources. Setting dirty flag.", LogOptions.OnlyInDeveloperLog);
                _resourceDirty = true;
                return _playerAdjustedResources;
            }
        }

        SO_BuiltUi IConsoleStyles.Styles
        {
            get
            {
                // Rebuilds when any of three flags is set: this object's flag, the master's Dirty
                // or the player copy's Dirty.
                if (!(_resourceDirty == false && _masterResources.Dirty == false) || _playerAdjustedResources.Dirty)
                    RunStyleBuild();
                return _styles;
            }
        }

        IStlyer IConsoleStyles.Styler
        {
            get
            {
                if (!(_resourceDirty == false && _masterResources.Dirty == false) || _playerAdjustedResources.Dirty)
                    RunStyleBuild();
                return _styler;
            }
        }

        /// <summary>
        /// This classes entire constructor... with the exception of the singleton assignment.
        /// </summary>
        private ConsoleStyles()
        {
            _masterResources = new LoaderSimple<SO_UiResources>("R_Console/SO_UiResources").Get();
            // The player copy must exist and be adjusted before UiBuilder reads it, and the styler
            // is built from the style asset only after that build.
            MakePlayerResources();
            AdjustPlayerResources();
            _styles = new LoaderSimple<SO_BuiltUi>("R_Console/SO_BuiltUi").Get();
            
            new UiBuilder(_playerAdjustedResources, _styles).Run();
            
            _styler = new UiStyler(_styles);
            _styler.MakeTheThings();
            
            GameEvents.ProfileChange.RegWithEvent(() => PlayerPrefChanged(true, true), false);
        }

        private void MakePlayerResources()
        {
            // The old copy is destroyed before it is replaced.
            if(_playerAdjustedResources != null)
                Object.Destroy(_playerAdjustedResources);
            _playerAdjustedResources = Object.Instantiate(_masterResources);
        }

        private void AdjustPlayerResources()
        {
            //apply profile
            var uIProfile = ProfileManager.Instance.GetModule<MUi>();
            IconSetParameters parameters = uIProfile.IconParameters;
            IconSet set = new IconSetMaker().GenerateIconSet(parameters);
            _playerAdjustedResources.SetRuntimeTextures(parameters, set);
            _playerAdjustedResources.OverrideWithThis(uIProfile.UiOverrides);
        }

        private void RunStyleBuild()
        {
            // Only a dirty master causes a recopy and a fresh application of the profile.
            // Otherwise the current copy, including edits made through PlayerAdjustedResources, is
            // built as it stands.
            if (_masterResources.Dirty)
            {
                AdvLogger.LogInfo("Copying master resources to player resources as master was dirty.", LogOptions.None);
                MakePlayerResources();
                AdjustPlayerResources();
            }

            new UiBuilder(_playerAdjustedResources, _styles).Run();
            _styler.MakeTheThings();
            // Flags are cleared only after building, so no further rebuild runs until something
            // marks them again.
            _resourceDirty = false;
            _masterResources.Dirty = false;
            _playerAdjustedResources.Dirty = false;
        }
        
        /// <summary>
        /// Either update can be skipped, but the rebuild always runs; if the master is dirty, it
        /// reapplies the whole profile anyway.
        /// </summary>
        public void PlayerPrefChanged(bool iconSet, bool overrides)
        {
            var uIProfile = ProfileManager.Instance.GetModule<MUi>();

            if (iconSet)
            {
                IconSetParameters parameters = uIProfile.IconParameters;

                IconSet set = new IconSetMaker().GenerateIconSet(parameters);
                _playerAdjustedResources.SetRuntimeTextures(parameters, set);
            }

            if (overrides)
                _playerAdjustedResources.OverrideWithThis(uIProfile.UiOverrides);

            RunStyleBuild();
        }
    }
}

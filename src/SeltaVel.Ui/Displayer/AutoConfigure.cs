using SeltaVel.Core.Help;
using SeltaVel.PlayerProfiles;
using UnityEngine;

namespace SeltaVel.Ui.Displayer
{
    /// <summary>
    /// Derives font and HUD sizes from screen width and writes them into UiOverrides when they
    /// differ.
    /// </summary>
    public class AutoConfigure
    {
        int _screenWidthCache;

        int _fontSizeCache;
        float _hudButtonCache;
        float _hudTextCache;


        public bool Configure(AutoConfigureOptions mode, UiOverrides options)
        {
            var result = false;

            if(mode == AutoConfigureOptions.Off)
                return false;

            // Recalculates only when the width changes; the cache starts at 0, so the first call
            // with a real width always calculates.
            if (Screen.width != _screenWidthCache)
            {
                _screenWidthCache = Screen.width;

                Calculate(_screenWidthCache, out _fontSizeCache, out _hudButtonCache, out _hudTextCache);

                // Applied on every call, not only on width changes, so manual edits to these
                // options are overwritten while the mode is on.
                result = ApplyIfNecessary(options);
            }
            else
                result = ApplyIfNecessary(options);

            return result;
        }

        /// <summary>
        /// Returns true only when a value had to be overwritten.
        /// </summary>
        bool ApplyIfNecessary(UiOverrides options)
        {
            if (options.FontSize != _fontSizeCache || options.HudKeyDimension != _hudTextCache ||
                   options.HudKeyButtonDimension != _hudButtonCache)
            {
                options.FontSize = _fontSizeCache;
                options.HudKeyDimension = _hudTextCache;
                options.HudKeyButtonDimension = _hudButtonCache;

                return true;
            }
            return false;
        }

        void Calculate(float screenWidth, out int fontSize, out float hudButton, out float hudText)
        {

            // the aim here is:
            // for 4k this should be a comfortable reading size for most people (including 4k on laptop), these are the absolute maximuma
            // for 1080p the variables should result in something very small but still readable
            // for other resolutions this should scale smoothly

            fontSize = (20f * screenWidth / (1920f)).Clamp(9f, 24f).FloatToInt();
            // At 1920 wide: font 20, text 40, button 60. At 2560: font 26.7 clamps to 24, text 48,
            // button 80.
            hudText = fontSize * 2;
            hudButton = (60f * screenWidth / (1920f)).Clamp(20f, 80f).R0();
        }
    }
}

/*
 * Built display styles written by N_Display.Build; TextureDisplay is the style ScreenSegmentGif
 * uses for its animated image label.
 */
namespace SeltaVel.Ui.Consoles.Styles.Built
{
    using System;
    using UnityEngine;

    [Serializable]
    public class M_Display
    {
        public StylePlus DisplayText = new StylePlus();

        public StylePlus Hotlink = new StylePlus();

        public StylePlus ColorDisplayer = new StylePlus();

        public StylePlus TipOfTheDay = new StylePlus();

        public StylePlus TextureDisplay = new StylePlus();

        public StylePlus Empty = new StylePlus();
    }
}

/*
 * Built slider and bar styles filled by N_Sliders.Build.
 */
namespace SeltaVel.Ui.Consoles.Styles.Built
{
    using System;
    using UnityEngine;

    [Serializable]
    public class M_Sliders
    {
        public StylePlus Fill = new StylePlus();

        public StylePlus PureWhiteFill = new StylePlus();

        public StylePlus BarContents = new StylePlus();

        public StylePlus CentreMarker = new StylePlus();

        /// <summary>
        /// N_Sliders.Build replaces this with a StylePlus made from BarContents whose normal and
        /// hover backgrounds are cleared.
        /// </summary>
        public StylePlus BarContentsJustText = new StylePlus();

        public StylePlus HudBar = new StylePlus();

        public StylePlus HudBarFill = new StylePlus();

        public StylePlus TextInput = new StylePlus();

        public StylePlus Nub = new StylePlus();

        public StylePlus NubSlide = new StylePlus();
    }
}

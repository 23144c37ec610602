/*
 * Built tooltip styles filled by N_Tooltip.Build; the three bar styles come from definitions with
 * word wrap switched on.
 */
namespace SeltaVel.Ui.Consoles.Styles.Built
{
    using System;
    using UnityEngine;

    [Serializable]
    public class M_Tooltip
    {
        public StylePlus BoxStyle = new StylePlus();

        public StylePlus TextStyle = new StylePlus();

        public StylePlus BarFull = new StylePlus();

        public StylePlus BarFullWhite = new StylePlus();

        public StylePlus BarEmpty = new StylePlus();

        // needs padding
        public StylePlus ActionPrompt = new StylePlus();

        public StylePlus TextureStyle = new StylePlus();
    }
}

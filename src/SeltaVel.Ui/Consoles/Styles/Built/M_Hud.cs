namespace SeltaVel.Ui.Consoles.Styles.Built
{
    using System;
    using UnityEngine;

    /// <summary>
    /// Hud styles, each starting as an empty StylePlus rather than null.
    /// </summary>
    [Serializable]
    public class M_Hud
    {
        // the things in these two variables are set here but in fact reloaded from serialisation
        // however these values make it then easier to use the hud's definitions as constants
        // in the normal game, the two values are updated when the hud screen is opened
        // when the display sizes change
        public int BorderPixels = 3;

        /// <summary>
        /// Read together with BorderPixels; both defaults hold only until serialised values replace
        /// them.
        /// </summary>
        public int SpacingPixels = 10;

        public StylePlus VehicleControls = new StylePlus();

        public StylePlus Text = new StylePlus();

        // makes a version of the text style with padding on the left not provided by the definition
        public StylePlus TextWithPadding = new StylePlus();

        public StylePlus ButtonGroupDescription = new StylePlus();

        public StylePlus Key = new StylePlus();

        // also used as small headers in the main hud
        public StylePlus InfoHeader = new StylePlus();

        public StylePlus MouseButtonMiddle = new StylePlus();

        public StylePlus MouseButtonLeft = new StylePlus();

        public StylePlus MouseButtonRight = new StylePlus();

        public StylePlus Dot = new StylePlus();

        public StylePlus ScrollBorder = new StylePlus();
    }
}

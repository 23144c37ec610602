namespace SeltaVel.Ui.Consoles.Styles.Built
{
    using System;
    using UnityEngine;

    // this is a style definition class that's not used in the Definitions namespace
    // I stuck it here
    [Serializable]
    public class M_UiDef
    {
        /// <summary>
        /// Each background has a Selected variant; all four start as empty styles rather than null.
        /// </summary>
        public StylePlus CyanBackground = new StylePlus();

        public StylePlus CyanBackgroundSelected = new StylePlus();

        public StylePlus WhiteBackground = new StylePlus();

        public StylePlus WhiteBackgroundSelected = new StylePlus();
    }
}

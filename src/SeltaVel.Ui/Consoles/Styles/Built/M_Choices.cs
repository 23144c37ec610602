/*
 * Built choice styles for toggles and drop-downs, filled by N_Choices.Build from its matching
 * definitions; each field starts as an empty StylePlus.
 */
namespace SeltaVel.Ui.Consoles.Styles.Built
{
    using System;
    using UnityEngine;

    [Serializable]
    public class M_Choices
    {
        public StylePlus Toggle = new StylePlus();

        public StylePlus ToggleActive = new StylePlus();

        public StylePlus DropDownClosed = new StylePlus();

        public StylePlus DropDownButton = new StylePlus();

        public StylePlus DropDownList = new StylePlus();
    }
}

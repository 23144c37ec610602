/*
 * Built text-entry and name-box styles, filled by N_TextEdit.Build with differing margin and
 * padding.
 */
namespace SeltaVel.Ui.Consoles.Styles.Built
{
    using System;
    using UnityEngine;

    [Serializable]
    public class M_TextEdit
    {
        public StylePlus TextEnter = new StylePlus();

        public StylePlus NameBoxLeftHandSide = new StylePlus();

        public StylePlus NameBoxPanel = new StylePlus();
    }
}

/*
 * Serializable set of built button styles; each field starts as a new empty StylePlus, so it is
 * not null before being filled.
 */
namespace SeltaVel.Ui.Consoles.Styles.Built
{
    using System;
    using UnityEngine;

    [Serializable]
    public class M_Buttons
    {
        public StylePlus Button = new StylePlus();

        public StylePlus ButtonJustIcon = new StylePlus();

        public StylePlus ButtonNoBoarder = new StylePlus();

        public StylePlus ButtonSelected = new StylePlus();

        public StylePlus ButtonWithCustomTexture = new StylePlus();

        public StylePlus SquareButton = new StylePlus();
    }
}

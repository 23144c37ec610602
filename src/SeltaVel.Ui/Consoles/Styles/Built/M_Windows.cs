/*
 * Built window styles filled by N_Windows.Build, which also sets the fixed heights and widths of
 * the header, close button, input and process button.
 */
namespace SeltaVel.Ui.Consoles.Styles.Built
{
    using System;
    using UnityEngine;

    [Serializable]
    public class M_Windows
    {
        // actually Built
        public int HeaderHeight = 25;

        /// <summary>
        /// N_Windows.Build overwrites both height fields from its own serialized values, so these
        /// initial numbers hold only until that call.
        /// </summary>
        public int ConsoleInputHeight = 30;

        public StylePlus CloseButton = new StylePlus();

        public StylePlus StoreButton = new StylePlus();

        public StylePlus Resizer = new StylePlus();

        public StylePlus ConsoleWindow = new StylePlus();

        public StylePlus ConsoleWindowTransparent = new StylePlus();

        public StylePlus ConsoleWindowOpaque = new StylePlus();

        public StylePlus ProcessButton = new StylePlus();

        public StylePlus Header = new StylePlus();

        public StylePlus Separator = new StylePlus();

        public StylePlus Input = new StylePlus();

        public StylePlus Outcome = new StylePlus();

        public StylePlus AvailableKeyCodes = new StylePlus();
    }
}

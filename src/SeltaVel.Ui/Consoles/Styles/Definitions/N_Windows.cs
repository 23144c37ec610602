/*
 * Definition of the console window styles, built into M_Windows. Build first turns every texture
 * pair into its built style, most of them with only the font size. It then overwrites specific
 * metrics: fixed sizes from the two private serialized heights, and a zero top margin on the three
 * console window variants. Finally it copies both heights into M_Windows so other code can read
 * them without reaching these private fields.
 */
namespace SeltaVel.Ui.Consoles.Styles.Definitions
{
    using System;
    using SeltaVel.Ui.Consoles.Styles.Built;
    using UnityEngine;

    [Serializable]
    public class N_Windows
    {
        /// <summary>
        /// This field is private but serialized, so it is set from saved data and reaches other
        /// code only through the copy into M_Windows.
        /// </summary>
        [SerializeField]
        private int HeaderHeight = 25;

        [SerializeField]
        private int ConsoleInputHeight = 30;

        public TexPair CloseButton = new TexPair();

        public TexPair StoreButton = new TexPair();

        public TexPair Resizer = new TexPair();

        public TexPair ConsoleWindow = new TexPair();

        public TexPair ConsoleWindowTransparent = new TexPair();

        public TexPair ConsoleWindowOpaque = new TexPair();

        public TexPair ProcessButton = new TexPair();

        public TexPair Header = new TexPair();

        public TexPairWithMargin Separator = new TexPairWithMargin();

        public TexPair Input = new TexPair();

        public TexPair Outcome = new TexPair();

        public TexPairWithMargin AvailableKeyCodes = new TexPairWithMargin();

        public void Build(M_Windows built, RectOffset commonMargin, RectOffset commonPadding, int fontSize)
        {
            this.CloseButton.Build(built.CloseButton, fontSize);
            this.StoreButton.Build(built.StoreButton, fontSize);
            this.Resizer.Build(built.Resizer, fontSize);
            this.ConsoleWindow.Build(built.ConsoleWindow, fontSize);
            this.ConsoleWindowTransparent.Build(built.ConsoleWindowTransparent, fontSize);
            this.ConsoleWindowOpaque.Build(built.ConsoleWindowOpaque, fontSize);
            this.ProcessButton.Build(built.ProcessButton, commonMargin, null, fontSize);
            this.Header.Build(built.Header, fontSize);
            this.Separator.Build(built.Separator, fontSize);
            this.Input.Build(built.Input, commonMargin, null, fontSize);
            this.Outcome.Build(built.Outcome, commonMargin, commonPadding, fontSize);
            this.AvailableKeyCodes.Build(built.AvailableKeyCodes, commonMargin, commonPadding, fontSize);

            // With HeaderHeight 25 the header is 25 high and the close button is a 25 by 25
            // square; these lines run after the Build calls, so they are the last values written.
            built.Header.Style.fixedHeight = this.HeaderHeight;
            built.CloseButton.Style.fixedHeight = this.HeaderHeight;
            built.CloseButton.Style.fixedWidth = this.HeaderHeight;

            built.ConsoleWindow.Style.margin.top = 0;
            built.ConsoleWindowTransparent.Style.margin.top = 0;
            built.ConsoleWindowOpaque.Style.margin.top = 0;

            // Likewise, ConsoleInputHeight 30 makes the input 30 high and the process button a 30
            // by 30 square.
            built.Input.Style.fixedHeight = this.ConsoleInputHeight;
            built.ProcessButton.Style.fixedHeight = this.ConsoleInputHeight;
            built.ProcessButton.Style.fixedWidth = this.ConsoleInputHeight;

            built.HeaderHeight = this.HeaderHeight;
            built.ConsoleInputHeight = this.ConsoleInputHeight;
        }
    }
}

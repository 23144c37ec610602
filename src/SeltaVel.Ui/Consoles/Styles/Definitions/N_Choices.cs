/*
 * Definition of the choice styles, which turns its texture pairs into the built M_Choices styles.
 * Toggles take their left padding from LeftPad instead of the common padding's left side, while
 * the drop-down styles use the common margin and padding unchanged.
 */
namespace SeltaVel.Ui.Consoles.Styles.Definitions
{
    using System;
    using SeltaVel.Ui.Consoles.Styles.Built;
    using UnityEngine;

    [Serializable]
    public class N_Choices
    {
        // note that the left padding of the main bodies of different choices is the same as left padding
        public int LeftPad = 25;

        public TexPair Toggle = new TexPair();

        public TexPair ToggleActive = new TexPair();

        public TexPair DropDownClosed = new TexPair();

        public TexPairWithMargin DropDownButton = new TexPairWithMargin();

        public TexPairWithPadding DropDownList = new TexPairWithPadding();

        public void Build(M_Choices built, RectOffset commonMargin, RectOffset commonPadding, int fontSize)
        {
            // Example: LeftPad 25 with common padding left 4, right 4, top 2, bottom 2 gives
            // toggle padding 25, 4, 2, 2.
            RectOffset togglePadding = new RectOffset(this.LeftPad, commonPadding.right, commonPadding.top, commonPadding.bottom);
            this.Toggle.Build(built.Toggle, commonMargin, togglePadding, fontSize);
            this.ToggleActive.Build(built.ToggleActive, commonMargin, togglePadding, fontSize);
            this.DropDownClosed.Build(built.DropDownClosed, commonMargin, commonPadding, fontSize);
            this.DropDownButton.Build(built.DropDownButton, commonMargin, commonPadding, fontSize);
            this.DropDownList.Build(built.DropDownList, commonMargin, commonPadding, fontSize);
        }
    }
}

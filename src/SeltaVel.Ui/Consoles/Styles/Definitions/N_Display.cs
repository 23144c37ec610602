/*
 * Definition of the display styles; Build passes each texture pair the shared margin, padding and
 * font size to fill the matching M_Display style.
 */
namespace SeltaVel.Ui.Consoles.Styles.Definitions
{
    using System;
    using SeltaVel.Ui.Consoles.Styles.Built;
    using UnityEngine;

    [Serializable]
    public class N_Display
    {
        public TexPair DisplayText = new TexPair();

        public TexPair Hotlink = new TexPair();

        public TexPair ColorDisplayer = new TexPair();

        public TexPairWithPadding TipOfTheDay = new TexPairWithPadding();

        public TexPair TextureDisplay = new TexPair();

        public TexPair Empty = new TexPair();

        public void Build(M_Display built, RectOffset commonMargin, RectOffset commonPadding, int fontSize)
        {
            this.DisplayText.Build(built.DisplayText, commonMargin, commonPadding, fontSize);
            this.Hotlink.Build(built.Hotlink, commonMargin, commonPadding, fontSize);
            this.ColorDisplayer.Build(built.ColorDisplayer, commonMargin, commonPadding, fontSize);
            this.TipOfTheDay.Build(built.TipOfTheDay, commonMargin, commonPadding, fontSize);
            // TextureDisplay uses the Build overload that takes only the font size, so the common
            // margin and padding are not handed to it; ScreenSegmentGif draws its image with this
            // style.
            this.TextureDisplay.Build(built.TextureDisplay, fontSize);
            this.Empty.Build(built.Empty, commonMargin, commonPadding, fontSize);
        }
    }
}

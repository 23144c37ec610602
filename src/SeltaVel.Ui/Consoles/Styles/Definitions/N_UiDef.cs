/*
 * Builds the cyan and white background styles, plain and selected, into an M_UiDef object.
 */
using SeltaVel.Ui.Consoles.Styles.Built;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Styles.Definitions
{
    [System.Serializable]
    public class N_UiDef
    {
        /// <summary>
        /// TexPairMarginAndPadding ignores the common margin and padding passed to Build and keeps
        /// its own Margin and Padding, so of the shared inputs only the font size reaches these
        /// styles.
        /// </summary>
        public TexPairMarginAndPadding CyanBackground = new TexPairMarginAndPadding();
        public TexPairMarginAndPadding CyanBackgroundSelected = new TexPairMarginAndPadding();
        public TexPairMarginAndPadding WhiteBackground = new TexPairMarginAndPadding();
        public TexPairMarginAndPadding WhiteBackgroundSelected = new TexPairMarginAndPadding();

        public void Build(M_UiDef built, RectOffset commonMargin, RectOffset commonPadding, int fontSize)
        {
           CyanBackground.Build(built.CyanBackground, commonMargin, commonPadding, fontSize);
            CyanBackgroundSelected.Build(built.CyanBackgroundSelected, commonMargin, commonPadding, fontSize);
            WhiteBackground.Build(built.WhiteBackground, commonMargin, commonPadding, fontSize);
            WhiteBackgroundSelected.Build(built.WhiteBackgroundSelected, commonMargin, commonPadding, fontSize);
        }
    }
}

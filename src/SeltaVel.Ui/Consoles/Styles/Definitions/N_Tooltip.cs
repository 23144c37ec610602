/*
 * Definition of the tooltip styles, built into M_Tooltip with varying use of the shared margin and
 * padding. The box gets neither, the text gets only the margin, and the action prompt and texture
 * style get both.
 */
namespace SeltaVel.Ui.Consoles.Styles.Definitions
{
    using System;
    using SeltaVel.Ui.Consoles.Styles.Built;
    using UnityEngine;

    [Serializable]
    public class N_Tooltip
    {
        public TexPair BoxStyle = new TexPair();

        public TexPair TextStyle = new TexPair();

        public TexPair BarFull = new TexPair();

        public TexPair BarFullWhite = new TexPair();
        
        public TexPair BarEmpty = new TexPair();

        public TexPairWithPadding ActionPrompt;

        public TexPair TextureStyle = new TexPairWithMargin();
        public void Build(M_Tooltip built, RectOffset commonMargin, RectOffset commonPadding, int fontSize)
        {
            this.BoxStyle.Build(built.BoxStyle, null, null, fontSize);
            this.TextStyle.Build(built.TextStyle, commonMargin, null, fontSize);
            // WordWrap is set on each bar definition before its Build call; the bars pass null as
            // the margin and commonMargin in the padding position.
            this.BarFull.WordWrap = true;
            this.BarFull.Build(built.BarFull, null, commonMargin, fontSize);
            this.BarFullWhite.WordWrap = true;
            this.BarFullWhite.Build(built.BarFullWhite, null, commonMargin, fontSize);
            this.BarEmpty.WordWrap = true;
            this.BarEmpty.Build(built.BarEmpty, null, commonMargin, fontSize);

            this.ActionPrompt.Build(built.ActionPrompt, commonMargin, commonPadding, fontSize);

            this.TextureStyle.Build(built.TextureStyle, commonMargin, commonPadding, fontSize);
        }
    }
}

/*
 * Holds the serialized button style definitions and writes each into its counterpart in an
 * M_Buttons object, passing the shared margin, padding and font size. After the plain Build calls,
 * a few fields of the built styles are overridden, so those lines must stay after the matching
 * Build. The measured common height is only stored here.
 */
using System;
using SeltaVel.Ui.Consoles.Styles.Built;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Styles.Definitions
{
    [System.Serializable]
    public class N_Buttons
    {
        //Buttons
        public TexPair Button = new TexPair();
        public TexPair ButtonNoBoarder = new TexPair();
        /// <summary>
        /// A TexPairWithPadding keeps its own Padding and ignores commonPadding in Build.
        /// </summary>
        public TexPairWithPadding ButtonJustIcon = new TexPairWithPadding();
        public TexPair ButtonSelected = new TexPair();
        public TexPair ButtonWithCustomTexture = new TexPair();

        public TexPair SquareButton = new TexPair();

        public float HeightOfCommonStyles;


        public void Build(M_Buttons built, RectOffset commonMargin, RectOffset commonPadding, int fontSize, float heightOfCommonStyle)
        {
            HeightOfCommonStyles = heightOfCommonStyle;
	
            Button.Build(built.Button, commonMargin, commonPadding, fontSize);
            ButtonNoBoarder.Build(built.ButtonNoBoarder, commonMargin, commonPadding, fontSize);
            ButtonJustIcon.Build(built.ButtonJustIcon, commonMargin, commonPadding, fontSize);
            ButtonSelected.Build(built.ButtonSelected, commonMargin, commonPadding, fontSize);
            ButtonWithCustomTexture.Build(built.ButtonWithCustomTexture, commonMargin, commonPadding, fontSize);
            built.ButtonWithCustomTexture.Style.fixedHeight = 30;

            SquareButton.Build(built.SquareButton, commonMargin, commonPadding, fontSize);
            // Build assigns the margin, so zeroing top and bottom has to follow it.
            built.SquareButton.Style.margin.top = 0;
            built.SquareButton.Style.margin.bottom = 0;

            built.ButtonJustIcon.Style.margin.right = 0;
        }
    }
}

/*
 * Definition of the slider and bar styles, built into M_Sliders. After the main styles are built,
 * a text-only copy of the bar contents is derived. The HUD bars get a uniform margin from
 * hudPixels, and a few single-side margins are zeroed at the end.
 */
namespace SeltaVel.Ui.Consoles.Styles.Definitions
{
    using System;
    using SeltaVel.Ui.Consoles.Styles.Built;
    using UnityEngine;

    [Serializable]
    public class N_Sliders
    {
        public TexPair Nub = new TexPair(); 

        public TexPair Fill = new TexPair();

        public TexPair PureWhiteFill = new TexPair();

        public TexPair BarContents = new TexPair();

        public TexPair NubSlide = new TexPair();

        public TexPair CentreMarker = new TexPair();

        public TexPairWithPadding HudBar = new TexPairWithPadding();

        public TexPairWithPadding HudBarFill = new TexPairWithPadding();

        public TexPair TextInput = new TexPair();

        public void Build(M_Sliders built, RectOffset commonMargin, RectOffset commonPadding, int fontSize, int hudPixels)
        {
            this.Fill.Build(built.Fill, commonMargin, commonPadding, fontSize);
            this.Nub.Build(built.Nub, commonMargin, commonPadding, fontSize);
            this.NubSlide.Build(built.NubSlide, commonMargin, commonPadding, fontSize);
            this.PureWhiteFill.Build(built.PureWhiteFill, commonMargin, commonPadding, fontSize);
            this.BarContents.Build(built.BarContents, commonMargin, commonPadding, fontSize);

            // This must come after BarContents is built so the copy starts from the finished
            // style; clearing the normal and hover backgrounds leaves a variant that draws without
            // the bar texture in those states.
            built.BarContentsJustText = new StylePlus(built.BarContents);
            built.BarContentsJustText.Style.normal.background = null;
            built.BarContentsJustText.Style.hover.background = null;

            this.CentreMarker.Build(built.CentreMarker, commonMargin, commonPadding, fontSize);

            // Example: hudPixels 2 gives 2 on every side, and this margin replaces the common
            // margin for both HUD bar styles.
            RectOffset hudMargin = new RectOffset(hudPixels, hudPixels, hudPixels, hudPixels);

            this.HudBar.Build(built.HudBar, hudMargin, commonPadding, fontSize);
            this.HudBarFill.Build(built.HudBarFill, hudMargin, commonPadding, fontSize);
            this.TextInput.Build(built.TextInput, commonMargin, commonPadding, fontSize);
            // These zeroings run after the Build calls, so they are the last values written to
            // those margins.
            built.TextInput.Style.margin.left = 0;
            built.Fill.Style.margin.right = 0;
            built.BarContents.Style.margin.right = 0;
            built.NubSlide.Style.margin.right = 0;
        }
    }
}

/*
 * Definition of the HUD styles, built into M_Hud for a given font size and a HUD characteristic
 * size. Most styles share a uniform margin made from SpacingPixels. ButtonGroupDescription is
 * sized directly: its height becomes the characteristic size and its width the measured width of a
 * localized label. Build also copies BorderPixels and SpacingPixels into the built object, so code
 * reading M_Hud sees the definition's numbers instead of the built class defaults.
 */
namespace SeltaVel.Ui.Consoles.Styles.Definitions
{
    using System;
    using SeltaVel.Localisation;
    using SeltaVel.Localisation.Runtime.FileManagers.Files;
    using SeltaVel.Ui.Consoles.Styles.Built;
    using UnityEngine;

    [Serializable]
    public class N_Hud
    {
        public int BorderPixels = 3;

        public int SpacingPixels = 3;

        public int RimPixels = 10;
        public TexPairWithPadding VehicleControls = new TexPairWithPadding();

        public TexPair Text = new TexPair();

        public TexPairWithPadding Key = new TexPairWithPadding();

        public TexPairWithPadding ButtonGroupDescription = new TexPairWithPadding();

        public TexPairWithPadding InfoHeader = new TexPairWithPadding();

        public TexPairWithPadding MouseButtonMiddle = new TexPairWithPadding();

        public TexPairWithPadding MouseButtonLeft = new TexPairWithPadding();

        public TexPairWithPadding MouseButtonRight = new TexPairWithPadding();

        public TexPairWithPadding Dot = new TexPairWithPadding();

        public TexPair ScrollBorder = new TexPair();

        public static ILocFile _locFile;

        /// <summary>
        /// Loads the localization file once for the type, before any Build call uses it for
        /// measuring.
        /// </summary>
        static N_Hud() { _locFile = Loc.GetFile("UI_Consoles_NHud"); }

        /// <summary>
        /// Example: RimPixels 10 and BorderPixels 3 give 13.
        /// </summary>
        public int RimPlusBorder => this.RimPixels + this.BorderPixels;

        public void Build(M_Hud built, RectOffset commonMargin, RectOffset commonPadding, int fontSize, float hudCharacteristicSize)
        {
            // With SpacingPixels 3 the margin is 3 on every side.
            RectOffset spacingMargin = new RectOffset(this.SpacingPixels, this.SpacingPixels, this.SpacingPixels, this.SpacingPixels);

            this.ScrollBorder.Build(built.ScrollBorder, fontSize);
            this.Text.Build(built.Text, spacingMargin, commonPadding, fontSize);

            this.VehicleControls.Build(built.VehicleControls, spacingMargin, commonPadding, fontSize);

            this.ButtonGroupDescription.Build(built.ButtonGroupDescription, null, null, fontSize);

            // alters the style, editing the fixed height
            built.ButtonGroupDescription.Style.fixedHeight = hudCharacteristicSize;
            // These values are set after Build, so they are the last ones written to the style;
            // the width comes from CalcSize on the localized text, so the box fits that label in
            // the current font.
            built.ButtonGroupDescription.Style.fixedWidth = built.ButtonGroupDescription.Style.CalcSize(
                new GUIContent(_locFile.Get("GUI_CitizenOptionsCont", "Citizen Options Cont.", true)))
                .x;

            this.Key.Build(built.Key, spacingMargin, commonPadding, fontSize);

            built.BorderPixels = this.BorderPixels;
            built.SpacingPixels = this.SpacingPixels;

            // makes a version of the text style with padding on the left not provided by the definition
            RectOffset tempPadding = new RectOffset(
                commonPadding.left + (int)hudCharacteristicSize,
                commonPadding.right,
                commonPadding.top,
                commonPadding.bottom);
            // The Text definition is built a second time here, into TextWithPadding, with the left
            // padding widened by the characteristic size truncated to an int: left 4 and size 20.7
            // give 24.
            this.Text.Build(built.TextWithPadding, spacingMargin, tempPadding, fontSize);

            this.InfoHeader.Build(built.InfoHeader, spacingMargin, commonPadding, fontSize);

            this.MouseButtonMiddle.Build(built.MouseButtonMiddle, spacingMargin, commonPadding, fontSize);

            this.MouseButtonLeft.Build(built.MouseButtonLeft, spacingMargin, commonPadding, fontSize);

            this.MouseButtonRight.Build(built.MouseButtonRight, spacingMargin, commonPadding, fontSize);

            this.Dot.Build(built.Dot, spacingMargin, commonPadding, fontSize);
        }
    }
}

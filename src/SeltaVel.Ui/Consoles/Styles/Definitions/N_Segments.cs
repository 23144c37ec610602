/*
 * Definition of the segment styles, built into M_Segments. The heading, header, graph and
 * measurement styles take the common margin. The four OptionalSegment styles keep only its top and
 * bottom, so they have no side margin. The dark-with-header style then has its content shifted
 * upward relative to its own padding.
 */
namespace SeltaVel.Ui.Consoles.Styles.Definitions
{
    using System;
    using SeltaVel.Ui.Consoles.Styles.Built;
    using UnityEngine;

    [Serializable]
    public class N_Segments
    {
        public TexPair ColumnHeading = new TexPair();

        public TexPairWithMargin Header = new TexPairWithMargin();

        public TexPair GraphBackground = new TexPair();

        public TexPair GraphKey = new TexPair();

        public TexPair HorizontalAreaForMeasurement = new TexPair();

        public TexPair OptionalSegmentDarkBackground = new TexPair();

        public TexPair OptionalSegmentRedBackground = new TexPair();

        public TexPairWithPadding OptionalSegmentDarkBackgroundWithHeader = new TexPairWithPadding();

        public TexPair OptionalSegmentBrightBackground = new TexPair();

        public void Build(M_Segments built, RectOffset commonMargin, RectOffset commonPadding, int fontSize)
        {
            this.ColumnHeading.Build(built.ColumnHeading, commonMargin, commonPadding, fontSize);
            this.Header.Build(built.Header, commonMargin, commonPadding, fontSize);
            this.GraphBackground.Build(built.GraphBackground, commonMargin, commonPadding, fontSize);
            this.GraphKey.Build(built.GraphKey, commonMargin, commonPadding, fontSize);
            this.HorizontalAreaForMeasurement.Build(built.HorizontalAreaForMeasurement, commonMargin, commonPadding, fontSize);

            // Example: a common margin of 4, 4, 2, 2 becomes 0, 0, 2, 2.
            RectOffset reformedMargin = new RectOffset(0, 0, commonMargin.top, commonMargin.bottom);
            this.OptionalSegmentDarkBackground.Build(built.OptionalSegmentDarkBackground, reformedMargin, commonPadding, fontSize);
            this.OptionalSegmentRedBackground.Build(built.OptionalSegmentRedBackground, reformedMargin, commonPadding, fontSize);
            this.OptionalSegmentDarkBackgroundWithHeader.Build(built.OptionalSegmentDarkBackgroundWithHeader, reformedMargin, commonPadding, fontSize);
            this.OptionalSegmentBrightBackground.Build(built.OptionalSegmentBrightBackground, reformedMargin, commonPadding, fontSize);

            // Runs after Build and reads the style's current top padding: with padding.top 12 the
            // content offset is (0, -11), so content draws 11 pixels higher.
            built.OptionalSegmentDarkBackgroundWithHeader.Style.contentOffset = new Vector2(0f, -built.OptionalSegmentDarkBackgroundWithHeader.Style.padding.top + 1);
        }
    }
}

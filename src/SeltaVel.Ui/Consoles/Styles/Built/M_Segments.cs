/*
 * Built segment styles filled by N_Segments.Build. The four OptionalSegment styles are built with
 * zero left and right margin. OptionalSegmentDarkBackgroundWithHeader also gets a content offset
 * that lifts its content by one pixel less than its top padding.
 */
namespace SeltaVel.Ui.Consoles.Styles.Built
{
    using System;
    using UnityEngine;

    [Serializable]
    public class M_Segments
    {
        public StylePlus ColumnHeading = new StylePlus();

        public StylePlus Header = new StylePlus();

        public StylePlus GraphBackground = new StylePlus();

        public StylePlus GraphKey = new StylePlus();

        public StylePlus HorizontalAreaForMeasurement = new StylePlus();

        public StylePlus OptionalSegmentDarkBackground = new StylePlus();

        public StylePlus OptionalSegmentRedBackground = new StylePlus();

        public StylePlus OptionalSegmentDarkBackgroundWithHeader = new StylePlus();

        public StylePlus OptionalSegmentBrightBackground = new StylePlus();
    }
}

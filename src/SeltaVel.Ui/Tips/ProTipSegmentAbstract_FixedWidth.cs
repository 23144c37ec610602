/*
 * Width does not depend on the content: it is FixedWidth plus XMargin on both sides. Height comes
 * from SizeNeededBaseCalc, with text wrapped to FixedWidth.
 */
using UnityEngine;


namespace SeltaVel.Ui.Tips
{
    public abstract class ProTipSegmentAbstract_FixedWidth : ProTipSegmentAbstract
    {
        protected int FixedWidth = 200;

        protected ProTipSegmentAbstract_FixedWidth(GUIStyle mainStyle, int width) : base(mainStyle)
        {
            FixedWidth = width;
        }

        protected Vector2 CalcSizeNeeded(GUIContent content)
        {
            return new Vector2(FixedWidth + (2 * XMargin), SizeNeededBaseCalc(content, FixedWidth).y);
        }
    }
}

/*
 * Size comes straight from SizeNeededBaseCalc with MaxWidth as the limit, so unlike the
 * fixed-width base no margin is added here.
 */
using UnityEngine;


namespace SeltaVel.Ui.Tips
{
    public abstract class ProTipSegmentAbstract_VariedLength : ProTipSegmentAbstract
    {
        protected int MaxWidth = 400;

        public ProTipSegmentAbstract_VariedLength(GUIStyle mainStyle, int maxWidth) : base(mainStyle)
        {
            MaxWidth = maxWidth;
        }

        protected Vector2 CalcSizeNeeded(GUIContent content)
        {
            return SizeNeededBaseCalc(content, MaxWidth);
        }
    }
}

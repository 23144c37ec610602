/*
 * A fixed-width tooltip segment that shows one text, colored by Strings.ColorStringCyanRed and
 * measured and drawn through the base helpers.
 */
using SeltaVel.Core.Help;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;

namespace SeltaVel.Ui.Tips
{
	public class ProTipSegment_Text : ProTipSegmentAbstract_FixedWidth
	{
		public ProTipSegment_Text(int width, string text) : base(ConsoleStyles.Instance.Styles.Tooltip.TextStyle.Style, width)
		{
			Content = new GUIContent(Strings.ColorStringCyanRed(text));
		}

		public override Vector2 SizeNeeded()
		{
			return CalcSizeNeeded(Content);
		}

		public override void Draw(Rect r)
		{
			CommonDraw(r, Content);
		}
	}
}

/*
 * A two-line text segment: the title in bold cyan, then the subtitle in cyan, with widths of up to
 * 500.
 */
using SeltaVel.Core.Help;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;

namespace SeltaVel.Ui.Tips
{
	public class ProTipSegment_TitleSubTitle : ProTipSegmentAbstract_VariedLength
	{
		public ProTipSegment_TitleSubTitle(string title, string subtitle) : base(ConsoleStyles.Instance.Styles.Tooltip.TextStyle.Style, 500)
		{
			// << and >> in the subtitle become bold white spans before the text is formatted. The
			// title is not converted.
			subtitle = subtitle.Replace("<<", "<color=white><b>");
			subtitle = subtitle.Replace(">>", "</b></color>");
			Content = new GUIContent(string.Format("<color=cyan><b>{0}</b></color>\n<color=cyan>{1}</color>", title, subtitle));
		}

		public override Vector2 SizeNeeded()
		{
			return CalcSizeNeeded(Content);
		}

		public override void Draw(Rect r)
		{
			CommonDraw(r, Content);
		}

		/// <summary>
		/// The hash comes from the finished text, so two segments with the same title and subtitle
		/// hash the same.
		/// </summary>
		public override int GetHashCode()
		{
			return Content.text.GetHashCode();
		}
	}
}

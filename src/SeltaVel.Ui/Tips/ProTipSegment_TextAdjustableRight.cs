/*
 * Shows its text pushed to the right edge of the given rect, in the action-prompt style, with the
 * width fixed by the caller.
 */
using SeltaVel.Core.Help;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;

namespace SeltaVel.Ui.Tips
{
	public class ProTipSegment_TextAdjustableRight : ProTipSegmentAbstract_FixedWidth
	{
		public ProTipSegment_TextAdjustableRight(int fixedWidth, string text) : base(ConsoleStyles.Instance.Styles.Tooltip.ActionPrompt.Style, fixedWidth)
		{
			Content = new GUIContent(Strings.ColorStringCyanRed(text));
		}

		public override Vector2 SizeNeeded()
		{
			return CalcSizeNeeded(Content);
		}

		public override void Draw(Rect r)
		{
			GUILayout.BeginArea(r, GUIStyle.none);
			GUILayout.BeginHorizontal(new GUILayoutOption[0]);
			// FlexibleSpace takes up all free width before the label, which pushes the label
			// against the right edge of the area.
			GUILayout.FlexibleSpace();
			GUILayout.Label(Content, MainStyle, new GUILayoutOption[0]);
			GUILayout.EndHorizontal();
			GUILayout.EndArea();
		}
	}
}

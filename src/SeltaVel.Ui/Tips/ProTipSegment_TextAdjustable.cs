/*
 * A text segment whose size follows its content up to maxWidth. One constructor takes a given
 * style, one uses the default tooltip text style, and one puts a texture beside the text.
 */
using SeltaVel.Core.Help;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;

namespace SeltaVel.Ui.Tips
{
	public class ProTipSegment_TextAdjustable : ProTipSegmentAbstract_VariedLength
	{
		public ProTipSegment_TextAdjustable(int maxWidth, string text, GUIStyle style) : base(style, maxWidth)
		{
			Content = new GUIContent(Strings.ColorStringCyanRed(text));
		}

		public ProTipSegment_TextAdjustable(int maxWidth, string text) : this(maxWidth, text, ConsoleStyles.Instance.Styles.Tooltip.TextStyle.Style)
		{
		}

		public ProTipSegment_TextAdjustable(int maxWidth, string text, Texture2D texture) : base(ConsoleStyles.Instance.Styles.Tooltip.TextStyle.Style, maxWidth)
		{
			// The texture is part of the same GUIContent as the text, so it is counted in
			// SizeNeeded and drawn by CommonDraw together with the text.
			Content = new GUIContent(Strings.ColorStringCyanRed(text), texture);
		}

		public override Vector2 SizeNeeded()
		{
			return CalcSizeNeeded(new GUIContent(Content));
		}

		public override void Draw(Rect r)
		{
			CommonDraw(r, Content);
		}
	}
}

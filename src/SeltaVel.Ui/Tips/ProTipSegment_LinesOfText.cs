/*
 * Builds a block of tooltip text one line at a time in a StringBuilder. After each addition the
 * whole text is colored again into Content, and the varied-length base sizes and draws it.
 */
using System.Text;
using SeltaVel.Core.Help;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;

namespace SeltaVel.Ui.Tips
{
	public class ProTipSegment_LinesOfText : ProTipSegmentAbstract_VariedLength
	{
		public ProTipSegment_LinesOfText(int maxWidth) : base(ConsoleStyles.Instance.Styles.Tooltip.TextStyle.Style, maxWidth)
		{
		}

		public void AddExtraLine(string line)
		{
			// A line break goes before a line only once something has been added, so the text
			// never starts with an empty line.
			if (_usedOnce)
			{
				_sb.AppendLine().Append(line);
			}
			else
			{
				_sb.Append(line);
			}
			_usedOnce = true;
			Content = new GUIContent(Strings.ColorStringCyanRed(_sb.ToString()));
		}

		public void AddExtraLineAtTop(string line)
		{
			// The inserted line always ends in a newline. It also sets _usedOnce, so a later
			// AddExtraLine puts its separator before the new line.
			_sb.Insert(0, line + "\n");
			_usedOnce = true;
			Content = new GUIContent(Strings.ColorStringCyanRed(_sb.ToString()));
		}

		public override Vector2 SizeNeeded()
		{
			return CalcSizeNeeded(Content);
		}

		public override void Draw(Rect r)
		{
			CommonDraw(r, Content);
		}

		private StringBuilder _sb = new StringBuilder();

		private bool _usedOnce = false;

		public bool HasBeenUsed => _usedOnce;
	}
}

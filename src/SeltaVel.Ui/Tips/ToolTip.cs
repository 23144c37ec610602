/*
 * A plain-text tooltip. The constructor turns << and >> into cyan color tags, and ScaledSizing
 * sets the width. TipCalc.SizeNeededBaseCalc measures it, and it is drawn as a single label. A
 * string converts to it implicitly, with width 200.
 */
using SeltaVel.Core;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Styles;
using System;
using UnityEngine;

namespace SeltaVel.Ui.Tips
{
	public class ToolTip : TipCalc, IToolTip
	{
		public bool HasContent => !string.IsNullOrEmpty(_text);

		public GUIStyle BoxStyle => ConsoleStyles.Instance.Styles.Tooltip.BoxStyle.Style;

		public ISizing TipWidth
		{
			get; set;
		}

		public Vector2? FractionalPositionOverride
		{
			get; set;
		}

		public ToolTip(string text, float width = 200f) : base(null)
		{
			text = text.Replace("<<", "<color=cyan>");
			text = text.Replace(">>", "</color>");
			_text = text;
			// "box" is stored as the tooltip string of the content, next to the text.
			Content = new GUIContent(_text, "box");
			TipWidth = new ScaledSizing(width, Dimension.Width);
		}

		/// <summary>
		/// The key is the text's hash written as a string, so tips with the same text give the same
		/// key.
		/// </summary>
		string IToolTip.GetHashString()
		{
			return _text.GetHashCode().ToString();
		}

		/// <summary>
		/// Text added at the top here is not converted from &lt;&lt; and &gt;&gt;, unlike in the
		/// constructor.
		/// </summary>
		public void AddTextAtTop(string newText)
		{
			_text = newText + _text;
			Content = new GUIContent(_text, "box");
		}

		/// <summary>
		/// The combined text goes through the constructor, so markers in newText are converted.
		/// TipWidth replaces the 200 default.
		/// </summary>
		public ToolTip AddTextAtTopToCreateNewTip(string newText)
		{
			return new ToolTip(newText + _text, 200f)
			{
				TipWidth = TipWidth
			};
		}

		/// <summary>
		/// TipWidth.Pixels is cut off to an int before measuring. A value of -1 would select the
		/// 200 default in the base.
		/// </summary>
		public Vector2 SizeNeeded()
		{
			return SizeNeededBaseCalc(Content, (int)TipWidth.Pixels);
		}

		/// <summary>
		/// Adds the text after a blank line, without converting markers, and returns this tip so
		/// calls can be chained.
		/// </summary>
		public ToolTip Suffix(string toAdd)
		{
			_text = _text + "\n\n" + toAdd;
			Content = new GUIContent(_text, "box");
			return this;
		}

		public string GetText()
		{
			return _text;
		}

		private string _text = "";

		public bool InfoOnly
		{
			get; set;
		} = false;

		public static implicit operator ToolTip(string s) => new ToolTip(s, 200f);

		public void Draw(Vector2 fullSize)
		{
			GUILayout.Label(Content, ConsoleStyles.Instance.Styles.Tooltip.TextStyle.Style, new GUILayoutOption[0]);
		}
	}
}

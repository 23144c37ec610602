/*
 * Adds credit entries to the credits screen, each in its own standard segment and left-justified.
 * A credit is a bold coloured title over wrapped text. A link is a button that shows its address
 * as a tooltip and opens it on click.
 */
using SeltaVel.Core.Help;
using SeltaVel.Core.UnityCallbacks;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Simple;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Examples.Credits
{
	public abstract partial class CreditsBase
	{
		/// <summary>A title in the given colour over its wrapped description.</summary>
		protected void WriteCredit(string title, string description, Color color)
		{
			var segment = CreateStandardSegment();
			// The space above keeps each credit apart from the one before.
			segment.SpaceAbove = 20;
			var header = segment.AddInterpretter(StringDisplay.Quick("<b>" + title.ColorThisString(color) + "</b>"));
			header.Justify = TextAnchor.MiddleLeft;
			var text = segment.AddInterpretter(StringDisplay.Quick(description));
			text.WrapText = true;
			text.Justify = TextAnchor.MiddleLeft;
		}

		/// <summary>A link button that opens the address.</summary>
		protected void WriteLink(string description, string url)
		{
			var segment = CreateStandardSegment();
			// The address is the tooltip, so the destination shows before clicking.
			var button = segment.AddInterpretter(Button.Quick(description, new ToolTip(url, 200f), () => OpenUrl.Open(url)));
			button.Style = M.m(ConsoleStyles.Instance.Styles.Display.Hotlink);
			button.Justify = TextAnchor.MiddleLeft;
		}
	}
}

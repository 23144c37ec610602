/*
 * A credits tab that writes each team member as a credit line followed by that member's links, and
 * gives its localised tab label and tooltip.
 */
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Examples.Credits;
using SeltaVel.Ui.Tips;
using UnityEngine;
using SeltaVel.Localisation.Runtime.FileManagers.Files;

namespace SeltaVel.Ui.Examples.Credits
{
	public class CreditsTeamTab : CreditsBase
	{
		public static ILocFile _locFile = Localisation.Loc.GetFile("Credits_TeamTab");

		public CreditsTeamTab(ConsoleWindow window, Credits focus) : base(window, focus)
		{
		}

		public override void Build()
		{
			foreach (var member in _focus.Team)
			{
				WriteCredit(
					string.Format("{0} ({1}) ({2})", member.Name, member.Job, member.Country), member.Description,
					member.Current ? Color.white : Color.grey);

				foreach (var link in member.Links)
				{
					WriteLink(link.Description, link.Url);
				}
			}
		}

		public override Content Name
		{
			// A new Content, with its localised text and tooltip, is built on every read of Name.
			get { return new Content(_locFile.Get("Tab_Team", "Team", true), new ToolTip(_locFile.Get("Section_Team_Tip", "See team members (current and historic)", true), 200f), "team"); }
		}
	}
}

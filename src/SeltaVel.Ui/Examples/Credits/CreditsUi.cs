/*
 * Builds the credits console window without a text prompt, holding four tabs that all get the same
 * Credits focus.
 */
using SeltaVel.Core.UnityCallbacks;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Examples.Credits;
using UnityEngine;
using SeltaVel.Localisation.Runtime.FileManagers.Files;

namespace SeltaVel.Ui.Examples.Credits
{
	public class CreditsUi : ConsoleUi<Credits>
	{
		public static ILocFile _locFile = Localisation.Loc.GetFile("Credits_CreditsUI");

		public CreditsUi(Credits credits) : base(credits)
		{
		}

		protected override ConsoleWindow BuildInterface(string suggestedName = "")
		{
			var consoleWindow = NewWindow(0, _locFile.Get("WindowTitle", "Credits", true), WindowSizing.GetCentralLarge());
			consoleWindow.DisplayTextPrompt = false;
			// Clearing AllScreens first puts the team tab at index 0, so it becomes the active
			// screen before the other three tabs are added.
			consoleWindow.AllScreens.Clear();
			consoleWindow.AllScreens.Add(new CreditsTeamTab(consoleWindow, _focus));
			consoleWindow.Screen = consoleWindow.AllScreens[0];
			consoleWindow.AllScreens.Add(new CommunityTab(consoleWindow, _focus));
			consoleWindow.AllScreens.Add(new AttributionsTab(consoleWindow, _focus));
			consoleWindow.AllScreens.Add(new BackersTab(consoleWindow, _focus));

			return consoleWindow;
		}
	}
}

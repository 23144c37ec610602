/*
 * Adds two screens to the end of the shared options window: a key-mapping screen for the profile's
 * FsKeyMap module and a game configuration panel over the MGameConfig options.
 */
using SeltaVel.Localisation;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles;
using Ui.Consoles.Examples;
using Ui.Displayer.Types.Examples;

namespace SeltaVel.Ui.Consoles.Examples
{
	public class FsOptionsMenuUi : OptionsMenuUi
	{
		public FsOptionsMenuUi(OptionsMenu focus) : base(focus)
		{
		}

				protected override ConsoleWindow BuildInterface(string suggestedName = "")
		{
			ConsoleWindow consoleWindow = base.BuildInterface(suggestedName);
			// The lambda turns each mapping index back into a KeyInputs value.
			consoleWindow.AllScreens.Add(new KeyMappingUi<KeyInputs>(consoleWindow, ProfileManager.Instance.GetModule<FsKeyMap>(), 106, (int i) => (KeyInputs)i));
			consoleWindow.AllScreens.Add(new GameConfigPanelFs(consoleWindow, ProfileManager.Instance.GetModule<MGameConfig>().Options, ChangeStage.Final));
			return consoleWindow;
		}
	}
}

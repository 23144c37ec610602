/*
 * Adds five screens to the base options menu window, each bound to a settings module taken from
 * the profile manager when the window is built. The order of the Add calls sets the order these
 * screens follow the base ones.
 */
using System;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Examples.OptionsMenu;
using Ui.Consoles.Examples;
using Ui.Displayer.Types.Examples;

namespace SeltaVel.Ui.Consoles.Examples
{
	public class FtdOptionsMenuUi : OptionsMenuUi
	{
		public FtdOptionsMenuUi(OptionsMenu focus) : base(focus)
		{
		}

				protected override ConsoleWindow BuildInterface(string suggestedName = "")
		{
			ConsoleWindow consoleWindow = base.BuildInterface(suggestedName);
			consoleWindow.AllScreens.Add(new MiscFtdPanel(consoleWindow, new MiscFtd(ProfileManager.Instance.GetModule<MGraphicOptions_Ftd>(), ProfileManager.Instance.GetModule<MGameplay_Ftd>(), ProfileManager.Instance.GetModule<MPersistence>(), ProfileManager.Instance.GetModule<MVehicleAutosave>())));
			consoleWindow.AllScreens.Add(new FtdBuildPanel(consoleWindow, ProfileManager.Instance.GetModule<MBuild_Ftd>()));
			consoleWindow.AllScreens.Add(new DefaultControlsPanel(consoleWindow));
			// Row index i becomes the enum member by a plain cast, so the rows match the enum only
			// while its values run from zero to Length-1.
			consoleWindow.AllScreens.Add(new KeyMappingUi<KeyInputsFtd>(consoleWindow, ProfileManager.Instance.GetModule<FtdKeyMap>(), Enum.GetValues(typeof(KeyInputsFtd)).Length, (int i) => (KeyInputsFtd)i));
			consoleWindow.AllScreens.Add(new GameConfigPanelFtd(consoleWindow, ProfileManager.Instance.GetModule<MGameConfig>().Options, ChangeStage.Final));
			return consoleWindow;
		}
	}
}

/*
 * Base for options consoles: builds one window of profile-backed settings panels, each bound to a
 * module fetched from ProfileManager, and saves every profile when the GUI is deactivated.
 * Subclasses call the base BuildInterface and append their own screens.
 */
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Examples.OptionsMenu;
using SeltaVel.Ui.StyleEditing;

namespace SeltaVel.Ui.Consoles.Examples
{
	public abstract class OptionsMenuUi : ConsoleUi<OptionsMenu>
	{
				public static ILocFile _locFile;

		static OptionsMenuUi()
		{
			OptionsMenuUi._locFile = Loc.GetFile("Options_MenuUI");
		}

		protected OptionsMenuUi(OptionsMenu focus) : base(focus)
		{
		}

				protected override ConsoleWindow BuildInterface(string suggestedName = "")
		{
			ConsoleWindow consoleWindow = base.NewWindow(0, OptionsMenuUi._locFile.Get("WindowTitle", "Options", true), WindowSizing.GetSizeCentral(0.8f, 0.8f));
			consoleWindow.DisplayTextPrompt = false;
			// Clearing first makes these panels the complete starting set, whatever the window
			// already held.
			consoleWindow.AllScreens.Clear();
			consoleWindow.AllScreens.Add(new AdvGraphicsPanel(consoleWindow, ProfileManager.Instance.GetModule<MAdvGraphics>()));
			consoleWindow.AllScreens.Add(new SoundPanel(consoleWindow, ProfileManager.Instance.GetModule<MAudio>()));
			consoleWindow.AllScreens.Add(new PerformancePanel(consoleWindow, ProfileManager.Instance.GetModule<MPerformance>()));
			consoleWindow.AllScreens.Add(new CreativePanel(consoleWindow, ProfileManager.Instance.GetModule<MEnvironmentOptions>()));
			consoleWindow.AllScreens.Add(new ViewAndControlPanel(consoleWindow, ProfileManager.Instance.GetModule<MViewAndControl>()));
			consoleWindow.AllScreens.Add(new VehicleInfoPanel(consoleWindow, ProfileManager.Instance.GetModule<MVehicleInfo>()));
			consoleWindow.AllScreens.Add(new StyleEditingUi(consoleWindow, new StyleEditor(ProfileManager.Instance.GetModule<MUi>())));
			// Opens on the first panel added, the advanced graphics screen.
			consoleWindow.Screen = consoleWindow.AllScreens[0];
			return consoleWindow;
		}
		
		public override void OnDeactivateGui()
		{
			base.OnDeactivateGui();
			// Runs after the base deactivation so edits made through the panels are written out
			// when the menu closes.
			ProfileManager.Instance.SaveAll();
		}
	}
}

/*
 * Opens a huge centred log reader window over an ILogFinder, with one list tab plus a tab reading
 * the finder's current log file when it names one. OpenLog brings forward an existing tab whose
 * file has the same full path, or adds, selects and builds a new one.
 */
using System.IO;
using System.Linq;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Interpretters.Simple;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Tips;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;

namespace SeltaVel.Ui.Examples.Log
{
    public class LogUi : ConsoleUi<ILogFinder>
    {
        public static ILocFile _locFile;

        static LogUi()
        {
            _locFile = Loc.GetFile("UI_Examples_Log_LogUI");
        }

        public LogUi(ILogFinder finder) : base(finder)
        {
        }

        protected override ConsoleWindow BuildInterface(string suggestedName = "")
        {
            ConsoleWindow window = NewWindow(0, _locFile.Get("WindowTitle", "Log reader"), WindowSizing.GetCentralHuge());
            window.DisplayTextPrompt = false;

            window.SetMultipleTabs(
                new LogListTab(window, _focus),
                _focus.CurrentLogFile != null
                    ? new LogTab(window, new LogReader(_focus.CurrentLogFile))
                    : null);
            // Selects the last of the window's screens at start.
            window.Screen = window.AllScreens.Last();

            return window;
        }

        public override void OnDeactivateGui()
        {
            base.OnDeactivateGui();
            // Clears a one-off justification on the shared button style when the window closes.
            ConsoleStyles.Instance.Styles.Buttons.Button.JustifyOnceOff = null;
        }

        public void OpenLog(FileInfo logFile)
        {
            // First throws if the UI has no window, so OpenLog needs the interface built.
            ConsoleWindow window = Windows.First();

            ConsoleUiScreen screen = window.AllScreens.FirstOrDefault(t =>
            {
                if (t is LogTab tab)
                    return tab.File.FullName == logFile.FullName;
                return false;
            });

            if (screen != null)
            {
                window.Screen = screen;
            }
            else
            {
                window.Screen = window.EnsureThisScreen(new LogTab(window, new LogReader(logFile)));
                // The new tab is built here because it was added after the window's tabs were set
                // up.
                window.Screen.Build();
            }
        }
    }
}

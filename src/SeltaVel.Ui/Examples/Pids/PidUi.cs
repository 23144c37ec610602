/*
 * Builds a window for a variable controller master with a graph tab and a help tab, and passes
 * frame and fixed updates to the graph tab. BuildInterface must run before any update, since it
 * sets both _window and _graphTab.
 */
using SeltaVel.Core.Control;
using SeltaVel.Core.Timing;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles;

namespace SeltaVel.Ui.Examples.Pids
{
    /// <summary>The PID screen of a controlled variable: the graph tab, which it keeps updated, and the help tab.</summary>
    public class PidUi : ConsoleUi<VariableControllerMaster>
    {
        public static ILocFile _locFile = Loc.GetFile("UI_PIDs_PidUI");
        private ConsoleWindow _window;
        private PidGraphTab _graphTab;

        public PidUi(VariableControllerMaster master) : base(master)
        {
        }

        protected override ConsoleWindow BuildInterface(string suggestedName = "")
        {
            _window = NewWindow(0, _locFile.Get("WindowTitle", "PID controller"), WindowSizing.GetCentralLarge());
            _graphTab = new PidGraphTab(_window, _focus);
            _window.SetMultipleTabs(_graphTab, new PidInfoTab(_window, 0));
            _window.DisplayTextPrompt = false;
            return _window;
        }

        public override void UpdateWhenActive(ITimeStep dt)
        {
            // Passes whether the graph tab is the one on screen; the tab gets the update either
            // way.
            _graphTab.UpdateWhenActive(dt, _window.Screen == _graphTab);
        }

        public override void FixedUpdateWhenActive(ITimeStep t)
        {
            // Fixed updates go to the graph tab whichever tab is showing.
            _graphTab.FixedUpdateWhenActive(t);
        }
    }
}

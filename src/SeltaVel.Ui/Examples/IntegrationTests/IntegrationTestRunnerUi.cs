/*
 * Shows a Runner in a large centred console window with a main tab and a log tab. On each fixed
 * update while the window is active, it calls Runner.OnStep so the global results take in the
 * personal ones.
 */
using SeltaVel.Ui.Consoles;
using SeltaVel.Core.Timing;

namespace SeltaVel.Ui.Examples.IntegrationTests
{
    public class IntegrationTestRunnerUi : ConsoleUi<Runner>
    {
        public IntegrationTestRunnerUi(Runner runner) : base(runner)
        {
        }

        protected override ConsoleWindow BuildInterface(string suggestedName = "")
        {
            ConsoleWindow window = NewWindow(0, "Integration tests", WindowSizing.GetCentralLarge());

            window.SetMultipleTabs(new MainTab(window, _focus), new LogTab(window, _focus));

            window.DisplayTextPrompt = false;

            return window;
        }

        public override void FixedUpdateWhenActive(ITimeStep t)
        {
            _focus.OnStep();
        }
    }
}

/*
 * Log tab of the integration test window. It shows the runner's status, a button that wipes the
 * test manager's logger, and the logger's printed contents, each read from the shared Runner
 * through getters.
 */
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Subjective;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons;
using SeltaVel.Ui.Tips;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;

namespace SeltaVel.Ui.Examples.IntegrationTests
{
    public class LogTab : SuperScreen<Runner>
    {
        public static ILocFile _locFile;
        
        /// <summary>
        /// Loads the localisation file once per type, before any tab is created, so every instance
        /// shares it.
        /// </summary>
        static LogTab()
        {
            _locFile = Loc.GetFile("UI_Examples_IntegrationTests_LogTab");
        }

        public LogTab(ConsoleWindow window, Runner focus) : base(window, focus)
        {
            Name = new Content(_locFile.Get("Section_Log", "Log"), new ToolTip(_locFile.Get("Section_Log_Tip", "See the full log")));
        }

        public override void Build()
        {
            base.Build();

            var segment = CreateStandardSegment(InsertPosition.OnCursor);

            var display = segment.AddInterpretter(SubjectiveDisplay<Runner>.Quick(_focus, M.m<Runner>(I => I.GetStatus())));

            // Top-left justification keeps multi-line status text anchored at its start.
            display.Justify = UnityEngine.TextAnchor.UpperLeft;

            var wipeLogButton = segment.AddInterpretter(new SubjectiveButton<Runner>(_focus, M.m<Runner>(I => _locFile.Get("Button_WipeLog", "Wipe log")), M.m<Runner>(new ToolTip(_locFile.Get("Button_WipeLog_Tip", "Clear the log"))), null, (I) => I.TestManager.Logger.Wipe()));

            // Fades the wipe button whenever the logger holds nothing, since wiping would then
            // change nothing.
            wipeLogButton.FadeOut = M.m<Runner>(I => !I.TestManager.Logger.HasAnything);

            var logDisplay = segment.AddInterpretter(SubjectiveDisplay<Runner>.Quick(_focus, M.m<Runner>(I => I.TestManager.Logger.Print())));

            logDisplay.Justify = UnityEngine.TextAnchor.UpperLeft;
        }
    }
}

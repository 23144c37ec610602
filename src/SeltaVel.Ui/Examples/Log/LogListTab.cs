/*
 * Lists log files as buttons and opens the chosen one. Build asks the focused ILogFinder for files
 * and keeps only those whose names WrittenLogHelper can parse into a time and version. Each kept
 * file gets a button labelled with that version and time, and clicking it hands the file to the
 * window's governing LogUi. All text comes from one localisation file loaded by the static
 * constructor.
 */
using System;
using System.IO;
using SeltaVel.Core.Logger.Consumers;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Ui.Examples.Log {
    public class LogListTab : SuperScreen<ILogFinder> {
        public static ILocFile _locFile;

        static LogListTab() {
            _locFile = Loc.GetFile("UI_Examples_Log_ListTab");
        }

        public LogListTab(ConsoleWindow window, ILogFinder focus) : base(window, focus) {
            Name = new Content(_locFile.Get("Section_LogSelector", "Log selector"), new ToolTip(_locFile.Get("Section_LogSelector_Tip", "Pick a log file to open and inspect"), 200.0f));
        }

        #region Overrides
        public override void Build() {
            var standardSegment = CreateStandardSegment(InsertPosition.OnCursor);

            standardSegment.SqueezeSides = true;

            // Both values are shared across the loop and refilled by ref on each successful parse.
            // A file whose name does not parse gets no button.
            DateTime time = default;
            Version version = default;
            foreach (var logFile in _focus.GetLogFiles()) {
                if (WrittenLogHelper.GetInfoFromFilename(logFile.Name, ref time, ref version))
                    standardSegment.AddInterpretter(SubjectiveButton<FileInfo>.Quick(logFile, $"{version} {time.ToString()}", new ToolTip(_locFile.Get("Button_Open_Tip", "Open this log file"), 200.0f), new Action<FileInfo>(I => OpenLog(logFile))));
            }
        }

        /// <summary>
        /// Needs the window's governing UI to be a LogUi.
        /// </summary>
        private void OpenLog(FileInfo logFile) {
            (Window._governingUi as LogUi).OpenLog(logFile);
        }
        #endregion
    }
}

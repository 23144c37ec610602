/*
 * Pages through the entries of one written log file, EntriesPerPage at a time. Callers pass a slot
 * index within the current page, which is turned into an absolute entry index. They get back
 * coloured rich text, a tooltip with options, stack trace and error, or whether the slot holds an
 * entry. Refresh rereads the file into a new WrittenLogReader.
 */
using System;
using System.IO;
using System.Text;
using SeltaVel.Core.Logger;
using SeltaVel.Core.Logger.Consumers;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Ui.Examples.Log
{
    public class LogReader : ILogReader
    {
        public static int EntriesPerPage = 20;

        public FileInfo LogFile { get; }
        
        public WrittenLogReader Reader { get; private set; }

        public int Page { get; set; } = 0;

        public LogReader(FileInfo logFile)
        {
            LogFile = logFile;
            Reader = new WrittenLogReader(logFile);
        }

        public int Entries => Reader.Contents.Logs.Count;

        /// <summary>
        /// There is at least one page even for an empty log. For example, 45 entries at 20 per page
        /// give ceil(2.25) = 3 pages.
        /// </summary>
        public int Pages => Math.Max(1, (int) Math.Ceiling(Entries / (float) EntriesPerPage));

        private string GetColor(LogPriority priority)
        {
            switch (priority)
            {
                case LogPriority.Trivial:
                    return "<color=lightblue>";
                case LogPriority.Info:
                    return "<color=lime>";
                case LogPriority.Concern:
                    return "<color=orange>";
                case LogPriority.Error:
                    return "<color=red>";
                case LogPriority.Exception:
                    return "<color=magenta>";
                default:
                    // Any priority outside the five listed throws, and GetText passes that
                    // exception on.
                    throw new ArgumentOutOfRangeException(nameof(priority), priority, null);
            }
        }

        public string GetText(int i)
        {
            if (GetLog(i, out var log)) return $"{GetColor(log.Priority)}{log.Priority}: {log.Message}</color>";

            return "-";
        }
        
        public bool GetLogExists(int i)
        {
            i = Page * EntriesPerPage + i;

            if (!(i < Entries)) return false;

            return true;
        }

        /// <summary>
        /// Slot i on page p maps to entry p * EntriesPerPage + i, so slot 5 on page 2 is entry 45.
        /// Past the end it returns false with an empty ReadLog.
        /// </summary>
        bool GetLog(int i, out ReadLog log)
        {
            i = Page * EntriesPerPage + i;

            if (!(i < Entries))
            {
                log = new ReadLog();
                return false;
            }

            log = Reader.Contents.Logs[i];
            return true;
        }

        public ToolTip GetToolTip(int i)
        {
            if (GetLog(i, out var log))
            {
                StringBuilder builder = new StringBuilder();

                builder.AppendLine(log.Options.ToString());

                // An empty stack trace or empty error text is left out of the tooltip.
                if (log.StackTrace != "")
                    builder.AppendFormat("\n<i>{0}</i>", log.StackTrace);

                if (log.ErrorMessage != "")
                    builder.AppendFormat("\n<color=red>{0}</color>", log.ErrorMessage);

                return new ToolTip(builder.ToString(), 700);
            }

            return new ToolTip("-");
        }

        public void Clicked(int i)
        {
        }

        public void Refresh()
        {
            Reader = new WrittenLogReader(LogFile);
        }
    }
}

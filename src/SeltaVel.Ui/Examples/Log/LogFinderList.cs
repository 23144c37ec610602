/*
 * Serves a fixed set of log files exactly as given. A current log file exists only when the set
 * holds exactly one file.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SeltaVel.Ui.Examples.Log
{
    public class LogFinderList : ILogFinder
    {
        readonly IEnumerable<FileInfo> _files;

        public FileInfo CurrentLogFile { get; }

        public LogFinderList(IEnumerable<FileInfo> files)
        {
            _files = files;

            // Count() enumerates the sequence once here.
            if (files.Count() == 1)
                CurrentLogFile = files.First();
            else
                CurrentLogFile = null;
        }

        public IEnumerable<FileInfo> GetLogFiles()
        {
            return _files;
        }
    }
}

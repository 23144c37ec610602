/*
 * Finds log files in one folder. GetLogFiles lists the folder's .txt files newest first by
 * creation time and yields them lazily, so the folder is read again each time enumeration begins.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SeltaVel.Core.Constants;
using SeltaVel.Core.Logger;

namespace SeltaVel.Ui.Examples.Log
{
    public class LogFinderDirectory : ILogFinder
    {
        readonly DirectoryInfo _logFolder;

        public FileInfo CurrentLogFile { get; }

        public LogFinderDirectory(DirectoryInfo logFolder, FileInfo currentLogFile)
        {
            _logFolder = logFolder;
            CurrentLogFile = currentLogFile;
        }

        public IEnumerable<FileInfo> GetLogFiles()
        {
            var files = _logFolder.GetFiles("*.txt").ToList();

            files.Sort(
                (FileInfo x, FileInfo y) => -x.CreationTime.CompareTo(y.CreationTime)
            );

            foreach (var file in files) yield return file;
        }
    }
}

/*
 * Lists the log files and names the current one.
 */
using System.Collections.Generic;
using System.IO;

namespace SeltaVel.Ui.Examples.Log
{
  public interface ILogFinder
  {
    IEnumerable<FileInfo> GetLogFiles();

    FileInfo CurrentLogFile { get; }
  }
}

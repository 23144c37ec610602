/*
 * Pages through the entries of one log file: refresh, page count and current page, plus per-entry
 * text, tooltip, click and existence lookups by index.
 */
using System.IO;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Ui.Examples.Log
{
  public interface ILogReader
  {
    FileInfo LogFile { get; }

    int Entries { get; }

    void Refresh();

    int Pages { get; }

    int Page { get; set; }

    string GetText (int i);

    ToolTip GetToolTip (int i);

    void Clicked (int i);

    bool GetLogExists (int i);
  }
}

/*
 * Keeps one process-wide list of text lines that overlays show as a console. The static
 * constructor seeds the list with a usage hint, and each write appends a line.
 */
using System.Collections.Generic;

namespace SeltaVel.Ui.Special.Overlays
{
    public static class Console
    {
        static Console()
        {
            StringsSentToConsole = new List<string>();
            StringsSentToConsole.Add("Use Console.WriteToConsole(string myString) to write here");
        }

        public static List<string> StringsSentToConsole;

        public static void WriteToConsole(string newString)
        {
            StringsSentToConsole.Add(newString);
        }
    }
}

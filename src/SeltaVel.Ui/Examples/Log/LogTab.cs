/*
 * Displays one log file as a fixed column of EntriesPerPage buttons between two page sliders. Each
 * button is bound to a slot index and asks the ILogReader for its text, tooltip and visibility, so
 * moving the page changes what the same buttons show.
 */
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Ui.Examples.Log
{
    public class LogTab : SuperScreen<ILogReader>
    {
        public static ILocFile _locFile;
        
        static LogTab()
        {
            _locFile = Loc.GetFile("UI_Examples_Log_Tab");
        }

        public System.IO.FileInfo File => _focus.LogFile;

        public LogTab(ConsoleWindow window, ILogReader focus) : base(window, focus)
        {
            Name = new Content(focus.LogFile.Name, new ToolTip(_locFile.Get("Section_ViewFile_Tip", "View this log file", true), 200));
        }

        public override void Build()
        {
            AddSlider();

            ScreenSegmentStandard list = CreateStandardSegment(InsertPosition.OnCursor);

            for (int ii = 0; ii < LogReader.EntriesPerPage; ii++)
            {
                // Copies the loop variable, because a C# for loop shares one variable across
                // iterations and the closure would otherwise see its final value.
                int index = ii;

                var button = list.AddInterpretter(new SubjectiveButton<int>(ii, M.m<int>((int i) => _focus.GetText(i)), M.m<int>((int i) => _focus.GetToolTip(i)), null, (i) => _focus.Clicked(i)));

                button.Justify = UnityEngine.TextAnchor.UpperLeft;
                button.WrapText = true;
                // Slots beyond the last entry on the final page stay hidden.
                button.SetConditionalDisplayFunction(() => _focus.GetLogExists(index));
            }

            AddSlider();
        }

        void AddSlider()
        {
            var list = CreateStandardHorizontalSegment();

            // The slider runs from 0 to Pages - 1 in steps of 1. The setter truncates the float to
            // an int page, and the label counts from 1, so page 0 shows as Page 1.
            list.AddInterpretter(new SubjectiveFloatClampedWithNub<ILogReader>(
                M.m<ILogReader>(0),
                M.m<ILogReader>((I) => I.Pages - 1),
                M.m<ILogReader>((I) => I.Page),
                M.m<ILogReader>(1),
                _focus,
                M.m<ILogReader>((I) => "Page " + (I.Page + 1) + " of " + I.Pages),
                (ILogReader I, float f) => { I.Page = (int)f; },
                null,
                M.m<ILogReader>(new ToolTip("Change the page", 200))
                ));

            list.SpaceAbove = 30;
            list.SpaceBelow = 30;
        }
    }
}

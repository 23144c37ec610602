/*
 * Adds a help tab to a console window that explains, in fixed localised paragraphs, how a
 * standard-form PID controller works. The constructor sets the tab's title and tooltip. Build then
 * lays out a header followed by one dark-backed segment of left-aligned text.
 */
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Interpretters.Simple;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Examples.Pids
{
    public class PidInfoTab : SuperScreen<int>
    {
        public static ILocFile _locFile = Loc.GetFile("UI_PIDs_PIDGraphTab");


        public PidInfoTab(ConsoleWindow window, int focus) : base(window, focus)
        {
            // The tab name carries its own tooltip, so the user sees what the tab holds before
            // opening it.
            Name = new Content(_locFile.Get("Tab_HelpPid", "Help and explanation of PIDs"), new ToolTip(_locFile.Get("Tab_HelpPid_Tip",
                "Read about how PID controllers work.")), "pid");
        }



        /// <summary>
        /// Build only delegates to Help, so all of the tab's content comes from that one method.
        /// </summary>
        public override void Build()
        {
            Help();
        }


        private void Help()
        {

            CreateHeader(_locFile.Get("Header_PidWorks", "How a PID works"), new ToolTip(_locFile.Get(
                "Header_PidWorks_Tip",
                "The text below explains how a PID controller works")));


            // Every paragraph goes into this one segment, which is created at the cursor right
            // after the header.
            ScreenSegmentStandard standardSegment = CreateStandardSegment(InsertPosition.OnCursor);


            // Worked example of the formula in this text: with kP 2, e 1, I 4, Ti 2, Td 0.01 and d
            // 10, the output is 2 × (1 + 4/2 + 0.01 × 10) = 2 × 3.1 = 6.2.
            standardSegment.AddInterpretter(StringDisplay.Quick(_locFile.Get("Display_StandardForm",
                    "This PID is in the \"Standard Form\". The output is kP (e  +  I/Ti  +  Td d) where kP is Gain, Ti is the integral time, Td is the derivative time, I is the integral of the error over all time and d is the rate of change of the error with time. e is the current error.")))
                .Justify = TextAnchor.MiddleLeft;
            standardSegment.AddInterpretter(StringDisplay.Quick(_locFile.Get("Display_IntegralTime",
                    "Ti is the integral time and if you set it to 2 seconds the system will try to correct all previously integrated errors over the course of the next 2 seconds.")))
                .Justify = TextAnchor.MiddleLeft;
            standardSegment.AddInterpretter(StringDisplay.Quick(_locFile.Get("Display_DerivativeTime",
                    "Td is the derivative time and if you set it to 2 seconds the system will predict the error 2 seconds in advance and try and remove it now. Predicting the error 2 seconds in advance is generally very very inaccurate so keep this term low (hundredths of a second, for example)")))
                .Justify = TextAnchor.MiddleLeft;
            standardSegment.AddInterpretter(StringDisplay.Quick(_locFile.Get("Display_SystemGain",
                    "kP is the system gain. Start with very small numbers for this to stop the output from saturating. You will receive a warning when the output saturates.")))
                .Justify = TextAnchor.MiddleLeft;
            // Setting Td to 0 drops the Td·d term, and setting Ti to its maximum makes I/Ti close
            // to zero; the text uses these two settings to derive the PI, PD and P cases.
            standardSegment.AddInterpretter(StringDisplay.Quick(_locFile.Get("Display_SettingTiToMaximumValue",
                    "You can create a PI controller by setting Td to 0. You can create a PD controller (don't do this!) by setting Ti to maximum value. You can create a P controller by setting Td to 0 and Ti to maximum value.")))
                .Justify = TextAnchor.MiddleLeft;


            // The dark background is applied to the whole segment once all five paragraphs have
            // been added.
            standardSegment.BackgroundStyleWhereApplicable =
                ConsoleStyles.Instance.Styles.Segments.OptionalSegmentDarkBackground.Style;

        }
    }
}

/*
 * Builds the small log reporter window around an EmailLog. It shows an explanation naming the
 * log's full path, then subject and multi-line message inputs that write straight back to the
 * EmailLog, then a row with a send button and an open-log button. Sending emails the log and then
 * closes this window; opening the log stacks the log reader on top.
 */
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Simple;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Texts;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Tips;
using UnityEngine;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;

namespace SeltaVel.Ui.Examples.LogFileEmailing
{
    public class EmailLogUi : ConsoleUi<EmailLog>
    {
        public static ILocFile _locFile;

        static EmailLogUi()
        {
            _locFile = Loc.GetFile("UI_Examples_LogFileEmailing_LogUI");
        }

        public EmailLogUi(EmailLog log) : base(log)
        {
        }

        protected override ConsoleWindow BuildInterface(string suggestedName = "")
        {
            ConsoleWindow window = NewWindow(0, _locFile.Get("WindowTitle", "Log reporter"), WindowSizing.GetCentralSmall());
            window.DisplayTextPrompt = false;

            // Everything goes into the window's default screen, since no tabs are set.
            var list = window.Screen.CreateStandardSegment(InsertPosition.OnCursor);

            list.SpaceAbove = 30;

            list.AddInterpretter<StringDisplay>(StringDisplay.Quick(_locFile.Format("Display_CanUseToolTo", "You can use this tool to email the log file (<color=cyan>{0}</color>) to the developer error inbox (<color=cyan>errors@inbox.example</color>). Emails are sent from an @sender.example email address and contain nothing but your subject line, message and the log.", _focus.LogFile.FullName)))
                .WrapText = true;

            // The getter shows the current Subject, so the default from EmailLog's constructor
            // appears until it is edited.
            list.AddInterpretter(TextInput<EmailLog>.Quick(_focus, M.m<EmailLog>((EmailLog I) => I.Subject), _locFile.Get("Input_SubjectLine", "Subject line"), new ToolTip(_locFile.Get("Input_SubjectLine_Tip", "Enter the subject line here, or leave it as the default"), 200), (I, s) => I.Subject = s)
            );

            var memo = list.AddInterpretter<TextInput<EmailLog>>(TextInput<EmailLog>.Quick(_focus, M.m<EmailLog>((EmailLog I) => I.Message), _locFile.Get("Input_Message", "Message"), new ToolTip(_locFile.Get("Input_Message_Tip", "A brief message that describes what went wrong and your reason for sending the log file"), 200), (I, s) => I.Message = s));

            // A text area lets the message span several lines.
            memo.UseTextArea = true;

            window.Screen.CreateSpace(0);

            // A horizontal row, squeezed at the sides, holds both action buttons.
            var buttons = window.Screen.CreateStandardHorizontalSegment();

            buttons.SqueezeSides = true;

            // Email is called first, then the window closes with a standard deactivation.
            buttons.AddInterpretter(SubjectiveButton<EmailLog>.Quick(_focus, _locFile.Get("Button_SendEmail", "Send email"), new ToolTip(_locFile.Get("Button_SendEmail_Tip", "You are limited to one email per play session"), 200), (I) =>
            {
                I.Email();
                DeactivateGui(GuiDeactivateType.Standard);
            }));
            
            // The button label includes the key currently bound to showing the log, read from the
            // profile's key map.
            buttons.AddInterpretter(SubjectiveButton<EmailLog>.Quick(_focus, _locFile.Format("Button_OpenLog", "Open log ({0})", ProfileManager.Instance.GetModule<FtdKeyMap>().DescribeKeyInput(KeyInputsFtd.ShowLog)), new ToolTip(_locFile.Get("Button_OpenLog_Tip", "Read the log yourself to see whats in it"), 200), (I) => I.OpenLog()));

            buttons.SpaceBelow = 30;

            return window;
        }
    }
}

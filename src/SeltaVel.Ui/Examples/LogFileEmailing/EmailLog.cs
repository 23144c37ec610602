/*
 * Prepares and sends the current log file by email. The constructor fills in a default subject
 * with the profile name and a template message. Email copies the log beside itself as Emailed.txt
 * and attaches that copy. OpenLog opens the log reader over the copied logs folder with the
 * current log as its current file.
 */
using System;
using System.IO;
using SeltaVel.Core.Constants;
using SeltaVel.Core.Faults;
using SeltaVel.Core.Logger;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Displayer;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;

namespace SeltaVel.Ui.Examples.LogFileEmailing
{
    public class EmailLog
    {
        public static ILocFile _locFile;

        static EmailLog()
        {
            _locFile = Loc.GetFile("UI_Examples_LogFileEmailing_Log");
        }

        public FileInfo LogFile { get; }

        /// <summary>
        /// Static, so it is shared across instances; Email sets it to true.
        /// </summary>
        public static bool LogAlreadySent = false;

        public string Subject { get; set; } = "";

        public string Message { get; set; } = "";

        public EmailLog()
        {
            Subject = "Log file from " + ProfileManager.Instance.GetProfileName();
            LogFile = AdvLogger.CurrentLogFile;
            Message = _locFile.Get("String_IssuesInThisPlaySession", "I've had the some issues in this play session.... [describe them]");
        }

        public void Email()
        {
            LogAlreadySent = true;
            // Written logging is paused before the file is measured and copied.
            AdvLogger.PauseWrittenLogWriting();
            string emailedLogPath = Path.Combine(LogFile.Directory.FullName, "Emailed.txt");
            int maxSizeLog = 3000000;

            // Logs over 3,000,000 bytes are cut to their first 3,000,000 bytes. Smaller ones are
            // copied whole, overwriting any earlier Emailed.txt.
            if (new FileInfo(LogFile.FullName).Length > maxSizeLog)
            {
                var bytes = File.ReadAllBytes(LogFile.FullName);

                var trim = new byte[maxSizeLog];
                
                Array.Copy(bytes, trim, trim.Length);

                File.WriteAllBytes(emailedLogPath, trim);
            }
            else
            {
                File.Copy(LogFile.FullName, emailedLogPath, true);
            }
            

            EmailDeveloper.SendEmail(Subject, Message, EmailDeveloper.MakeAttachment(emailedLogPath));
        }

        public void OpenLog()
        {
            new Log.LogUi(new Log.LogFinderDirectory(new DirectoryInfo(Get.PermanentPaths.CopiedLogsDir().ToString()), AdvLogger.CurrentLogFile)).ActivateGui(GuiActivateType.Stack);
        }
    }
}

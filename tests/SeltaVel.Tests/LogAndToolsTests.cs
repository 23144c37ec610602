/*
 * Drives the log viewer, log emailer, integration-test runner and profiler through the PlayerTests
 * harness, then checks the drawn text, singleton state and files on disk. FailingTest gives the
 * runner a step that returns false, so the queue and saved results can be checked against a known
 * failure. The last test calls WrittenLogHelper and WrittenLogReader directly in a fresh temp
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Requirements.IntegrationTests;
using SeltaVel.Core.Logger;
using SeltaVel.Core.Logger.Consumers;
using SeltaVel.Profiling;
using SeltaVel.Profiling.ProfileTypes;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Examples.IntegrationTests;
using UiPlayer;
using UnityEngine;
using Xunit;

namespace SeltaVel.Tests
{
    /// <summary>A test handed in by the tests: its one step fails.</summary>
    public class FailingTest : IIntegrationTest
    {
        public string Description => "Fails";

        /// <summary>
        /// Steps builds a new array and TestStep on each read, and the fixed Guid gives the step
        /// the same identity every time.
        /// </summary>
        public IList<TestStep> Steps => new[] { new TestStep(new Guid("6f1c2a40-0000-4000-8000-0000000000f1"), "Fail", () => false) };
    }

    /// <summary>The log viewer, log emailing, integration-test runner and profiler jobs, run as the example runs them, then their rules.</summary>
    public class LogAndToolsTests : PlayerTests
    {
        [Fact]
        public void LogViewer_ListsLogsOpensEachOnceColoursPagesAndShowsAnEmptyLog()
        {
            Open("log");
            // The selector label is the version and the start time joined by a space, and it
            // matches the file name Log_2026-12-01_10-15-00_v1.0.0.0.txt checked below.
            var label = new Version(1, 0, 0, 0) + " " + new DateTime(2026, 12, 1, 10, 15, 0);
            // Picking the same log twice must still leave exactly one copy of its file name drawn.
            Run("click Log selector", "click " + label, "click Log selector", "click " + label);
            Assert.Single(StandIn.Drawn, t => t.Text == "Log_2026-12-01_10-15-00_v1.0.0.0.txt");
            // Rich-text tags colour each priority: red for Error, magenta for Exception and lime
            // for Info.
            Assert.True(Drawn("<color=red>Error: The camera transformer is null, so no viewing will occur</color>"));
            // After 20 frames of hover the exception shows its detail: its options, the method in
            // its stack and the red error type.
            Run("hover <color=magenta>Exception: Caught exception whilst calculating auto-save folder size</color>", "frames 20");
            Assert.Contains(StandIn.Drawn, t => t.Text.StartsWith("_AlertDevInGame") && t.Text.Contains("AutosaveHelp.DirSize") && t.Text.Contains("<color=red>DirectoryNotFoundException"));

            // A drag to 2000 lands on the last of two pages, which holds the late "Game closed"
            // line but not the early "Game started" line.
            Run("drag Page 1 of 2 2000", "frames 1");
            Assert.True(Drawn("<color=lime>Info: Game closed</color>"));
            Assert.False(Drawn("<color=lime>Info: Game started, version 1.0.0.0</color>"));

            Run("click Log selector", "click " + new Version(0, 9, 3) + " " + new DateTime(2026, 11, 20, 9, 0, 0));
            Assert.True(Drawn("Page 1 of 1"));

            GuiDisplayer.GetSingleton().CloseAllUis();
            // Opening the screen on the running game's log folder must list the current log, and
            // the same name parser reads back its version and time.
            Assert.True(Program.Screens["log"](AdvLogger.CurrentLogFile.DirectoryName, GuiActivateType.Standard));
            DateTime time = default;
            Version version = null;
            WrittenLogHelper.GetInfoFromFilename(AdvLogger.CurrentLogFile.Name, ref time, ref version);
            Run("click Log selector", "click " + version + " " + time);
            Assert.Single(StandIn.Drawn, t => t.Text == AdvLogger.CurrentLogFile.Name);
        }

        [Fact]
        public void EmailLog_SendsSubjectMessageAndLogToTheMailServerThenCloses()
        {
            // Needs an external mail server that writes each message as a file under this folder's
            // "new" subfolder.
            var mailDir = Environment.GetEnvironmentVariable("SELTAVEL_MAIL_DIR");
            Assert.False(string.IsNullOrEmpty(mailDir), "start the mail server as .ci/run does and set SELTAVEL_SMTP_PORT and SELTAVEL_MAIL_DIR");
            // Throwing and catching gives the exception a real stack trace, and a later check
            // expects it to contain this method's name.
            try
            {
                throw new IOException("disk gone");
            }
            catch (IOException e)
            {
                AdvLogger.LogException("Saving failed", e, LogOptions._AlertDevInGame);
            }
            "Camera missing".LogError(LogOptions.ToScreen);
            Open("emaillog");
            Assert.Contains(StandIn.Drawn, t => t.Text.Contains(AdvLogger.CurrentLogFile.FullName));
            var subject = "Log file from Default " + Guid.NewGuid();
            // The field already holds "Log file from Default". Substring(21) starts at the space
            // after "Default", so typing appends " <guid>" and the field ends up equal to subject.
            Run("click Log file from Default", "type " + subject.Substring(21), "click Send email");
            Assert.False(GuiDisplayer.GetSingleton().IsAnyGUIShowing());

            var mail = Directory.GetFiles(Path.Combine(mailDir, "new")).Select(File.ReadAllLines).Single(t => t.Contains("Subject: " + subject));
            Assert.Contains("I've had the some issues in this play session.... [describe them]", mail);
            // The base64 body starts two lines after the Content-Disposition header and runs up to
            // the next MIME boundary, which begins with "--".
            var attachment = mail.SkipWhile(t => t != "Content-Disposition: attachment").Skip(2).TakeWhile(t => !t.StartsWith("--"));
            var sent = Encoding.UTF8.GetString(Convert.FromBase64String(string.Concat(attachment)));
            Assert.Contains("Game started", sent);
            // The emailed copy is also kept as Emailed.txt beside the log, and it must equal the
            // decoded attachment.
            var emailed = new FileInfo(Path.Combine(AdvLogger.CurrentLogFile.DirectoryName, "Emailed.txt"));
            Assert.Equal(File.ReadAllText(emailed.FullName), sent);
            var logs = new WrittenLogReader(emailed).Contents.Logs;
            // The priority, message, options, error text and stack trace all survive the write,
            // the mail and the read.
            Assert.Contains(logs, t => t.Priority == LogPriority.Exception && t.Message == "Saving failed" && t.Options == LogOptions._AlertDevInGame && t.ErrorMessage == "IOException: disk gone" && t.StackTrace.Contains(nameof(EmailLog_SendsSubjectMessageAndLogToTheMailServerThenCloses)));
            Assert.Contains(logs, t => t.Priority == LogPriority.Error && t.Message == "Camera missing" && t.Options == LogOptions.ToScreen && t.StackTrace != "");
        }

        [Fact]
        public void IntegrationTests_RunPauseResumeStopAndWipeTheLog()
        {
            Open("integrationtests");
            var manager = Runner._testManager;
            // Just after Pause, and 70 frames later, the test must still be running and paused.
            // After Resume, another 70 frames let it finish.
            Run("click ClockRunsTest", "click Pause");
            StandIn.Frames(70);
            Assert.True(manager.IsPaused && manager.CurrentlyRunning);
            Run("click Resume");
            StandIn.Frames(70);
            Assert.False(manager.CurrentlyRunning);
            Run("click ClockRunsTest", "click Stop");
            Assert.False(manager.CurrentlyRunning);

            Run("click Log");
            Assert.Contains(StandIn.Drawn, t => t.Text.Contains("ClockRunsTest passed") && t.Text.Contains("Stopped ClockRunsTest"));
            Run("click Wipe log");
            Assert.False(manager.Logger.HasAnything);
        }

        [Fact]
        public void IntegrationTests_QueueRunsInOrderAndResultsAreKeptAfterARestart()
        {
            Open("integrationtests");
            // A right-click adds a test to the queue, and the launch button counts the queued
            // tests.
            Run("rclick FailingTest", "rclick ProfileSavesTest", "click Launch queue of 2 tests");
            StandIn.Frames(5);
            var log = Runner._testManager.Logger.Print();
            // The failing test must start and fail before the second queued test starts.
            Assert.True(log.IndexOf("Started FailingTest") < log.IndexOf("FailingTest failed") && log.IndexOf("FailingTest failed") < log.IndexOf("Started ProfileSavesTest"));
            Assert.Contains("ProfileSavesTest passed", log);

            // A new Runner with the same tester id and profile reads the saved results, so after a
            // restart a pass shows green and a fail red.
            var restarted = new Runner(Program.TesterId, "Default").GlobalResults;
            Assert.Equal(Color.green, restarted.HasTestPassed(new ProfileSavesTest()));
            Assert.Equal(Color.red, restarted.HasTestPassed(new FailingTest()));
        }

        [Fact]
        public void Profiler_TimesTheFrameEventsFiltersResetsOpensASecondAndExports()
        {
            Open("profiler");
            // 310 frames give the profiler enough calls to list the frame events, each name drawn
            // after a tab.
            StandIn.Frames(310);
            Assert.True(Drawn("\tGuiDisplayer.OnGUI") && Drawn("\tPauseDarkeningGui.Update"));
            Run("click Export profile");
            Assert.Contains("\tGuiDisplayer.OnGUI\t", GUIUtility.systemCopyBuffer);
            Run("click Reset");
            // After Reset, no child profile under any top-level entry has counted 5 or more calls.
            Assert.All(Entry.CurrentProfile.Hierarchy.Profiles.SelectMany(t => ((IWithHierarchy)t).Hierarchy.Profiles), t => Assert.True(t.Calls < 5));
            // The field shows 0. Replacing it with 5 stores 0.005, so the typed value is read as
            // thousandths, and PauseDarkeningGui.Update falls below it and is hidden.
            Run("click 0", "key Backspace", "type 5", "key Return");
            Assert.Equal(0.005f, Entry.CurrentProfile.minTimeFilter, 5);
            Assert.False(Drawn("\tPauseDarkeningGui.Update"));
            Run("key Backspace", "type 0", "key Return");

            var first = Entry.CurrentProfile;
            // New profile makes a new current profile and opens a second window of the same width
            // beside the first.
            Run("click New profile");
            Assert.NotSame(first, Entry.CurrentProfile);
            var windows = StandIn.Drawn.Where(t => t.Text == "Profiler").Select(t => t.Rect).ToList();
            Assert.Equal(2, windows.Count);
            Assert.Equal(windows[0].width, windows[1].width, 1);
            Assert.NotEqual(windows[0].x, windows[1].x);

            Run("click New profile", "click New profile", "click New profile");
            windows = StandIn.Drawn.Where(t => t.Text == "Profiler").Select(t => t.Rect).ToList();
            Assert.Equal(5, windows.Count);
            Assert.All(windows, t => Assert.True(t.width > 300f));
        }

        [Fact]
        public void WrittenLog_RoundTripsEntriesAndParsesOnlyLogFileNames()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "SeltaVelLog" + Guid.NewGuid()));
            // StartFile names the file from the start time and version, so GetInfoFromFilename
            // below reads back the same pair.
            var file = WrittenLogHelper.StartFile(folder, new DateTime(2026, 3, 4, 5, 6, 7), new Version(2, 1, 5));
            // The newline and quotes in the message make the round trip test escaping.
            var entry = new ReadLog { Priority = LogPriority.Exception, Message = "Line one\nline \"two\"", Options = LogOptions.ToScreen | LogOptions._AlertDevInGame, StackTrace = "   at A.B()", ErrorMessage = "IOException: gone" };
            WrittenLogHelper.Append(file, entry);
            // This fragment is an entry cut off part way through. The reader still returns it, as
            // a second entry with priority Info.
            File.AppendAllText(file.FullName, "{\"Priority\":\"Err");

            var read = new WrittenLogReader(file).Contents.Logs;
            Assert.Equal(2, read.Count);
            Assert.Equivalent(entry, read[0]);
            Assert.Equal(LogPriority.Info, read[1].Priority);

            DateTime time = default;
            Version version = null;
            Assert.True(WrittenLogHelper.GetInfoFromFilename(file.Name, ref time, ref version));
            Assert.Equal((new DateTime(2026, 3, 4, 5, 6, 7), new Version(2, 1, 5)), (time, version));
            // Both a name outside the log pattern and one whose date has month 13 and day 40
            // return false.
            Assert.False(WrittenLogHelper.GetInfoFromFilename("Emailed.txt", ref time, ref version));
            Assert.False(WrittenLogHelper.GetInfoFromFilename("Log_2026-13-40_05-06-07_v2.1.txt", ref time, ref version));
        }
    }
}

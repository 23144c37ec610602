/*
 * Drives the integration test runner from a console tab. Build shows the runner's status text from
 * GetStatus, a Controls table of stop, pause, resume, launch-queue and wipe-log buttons, and a
 * second table with one button per registered test. Each control fades out when its action does
 * not apply, judged from the TestManager's running and paused flags, the size of the queue and
 * whether the logger holds anything. Test buttons run that test on left click, add its type to the
 * queue on right click, and turn green while a test of the same type is queued.
 */
using System;
using System.Linq;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Subjective;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Tips;
using SeltaVel.Localisation;
using Requirements.IntegrationTests;
using UnityEngine;

namespace SeltaVel.Ui.Examples.IntegrationTests
{
    public class MainTab : SuperScreen<Runner>
    {
        public static ILocFile _locFile;

        static MainTab()
        {
            _locFile = Loc.GetFile("UI_Examples_IntegrationTests_MainTab");
        }

        public MainTab(ConsoleWindow window, Runner focus) : base(window, focus)
        {
            Name = new Content(_locFile.Get("Section_Main", "Main"),
                new ToolTip(_locFile.Get("Section_Main_Tip", "Launch tests"), 200f));
        }

        public override void Build()
        {
            base.Build();

            var segment = CreateStandardSegment();

            var display = segment
                .AddInterpretter(
                    SubjectiveDisplay<Runner>.Quick(_focus, M.m<Runner>(I => I.GetStatus())));
            display.Justify = TextAnchor.UpperLeft;

            var buttons = CreateTableSegment(3, 10);
            buttons.SqueezeTable = false;
            buttons.BackgroundStyleWhereApplicable =
                ConsoleStyles.Instance.Styles.Segments.OptionalSegmentDarkBackgroundWithHeader.Style;
            buttons.NameWhereApplicable = _locFile.Get("Table_Controls", "Controls");
            var stopButton = buttons.AddInterpretter(
                SubjectiveButton<Runner>.Quick(_focus, _locFile.Get("Button_Stop", "Stop"),
                    new ToolTip(_locFile.Get("Button_Stop_Tip", "Stop test execution"), 200f), I =>
                    {
                        // StopTest reports failure through its return value; a false result only
                        // plays the failure sound and gets no other handling.
                        if (!I.TestManager.StopTest())
                        {
                            SeltaVel.Core.UiSounds.GUISoundManager.GetSingleton().PlayFailure();
                        }
                    }));
            // Stop fades out only when no test is running.
            stopButton.FadeOut = M.m<Runner>(I => !I.TestManager.CurrentlyRunning);
            var pauseButton = buttons.AddInterpretter(SubjectiveButton<Runner>.Quick(_focus,
                _locFile.Get("Button_Pause", "Pause"),
                new ToolTip(_locFile.Get("Button_Pause_Tip", "Pause test execution"), 200f),
                I => I.TestManager.PauseTest()));
            // Pause fades out when already paused or when nothing is running, and resume below
            // fades out in every state except paused, so at most one of the two is active at a
            // time.
            pauseButton.FadeOut = M.m<Runner>(I => _focus.TestManager.IsPaused || !_focus.TestManager.CurrentlyRunning);
            var resumeButton = buttons.AddInterpretter(
                SubjectiveButton<Runner>.Quick(_focus, _locFile.Get("Button_Resume", "Resume"),
                    new ToolTip(_locFile.Get("Button_Resume_Tip", "Resume test execution"), 200f),
                    I => I.TestManager.ResumeTest()));
            resumeButton.FadeOut = M.m<Runner>(I => !_focus.TestManager.IsPaused);

            // The label is a getter, so the queued count is read each time it is evaluated, for
            // example "Launch queue of 3 tests" with three tests queued.
            var launchQueueButton = buttons.AddInterpretter(
                new SubjectiveButton<Runner>(_focus,
                    M.m<Runner>(I => _locFile.Format("Button_LaunchQueueOfTests", "Launch queue of {0} tests", I.TestQueue.Count)),
                    M.m<Runner>(new ToolTip(_locFile.Get("Button_LaunchQueueOfTests_Tip", "Start execution of test queue"), 200f)),
                    null, fnEffect: I =>
                    {
                        if (!I.RunQueue())
                        {
                            SeltaVel.Core.UiSounds.GUISoundManager.GetSingleton().PlayFailure();
                        }
                    }));

            // Launch fades out when the queue is empty, when a queue is already running, or when
            // any test is running.
            launchQueueButton.FadeOut =
                M.m<Runner>(I => (I.TestQueue.Count == 0 || I.TestManager.IsRunningQueue) ||
                                 I.TestManager.CurrentlyRunning);

            var clearLog = buttons.AddInterpretter(new SubjectiveButton<Runner>(_focus,
                M.m<Runner>(I => _locFile.Get("Button_WipeLog", "Wipe log")),
                M.m<Runner>(new ToolTip(_locFile.Get("Button_WipeLog_Tip2", "Clear the log"), 200f)),
                null, fnEffect: I => I.TestManager.Logger.Wipe()));
            clearLog.FadeOut = M.m<Runner>(I => !I.TestManager.Logger.HasAnything);

            // The second table, of two columns, holds one button per test that the TestManager
            // lists, in its enumeration order.
            var moreButtons = CreateTableSegment(2, 100);
            moreButtons.SqueezeTable = false;
            moreButtons.BackgroundStyleWhereApplicable =
                ConsoleStyles.Instance.Styles.Segments.OptionalSegmentDarkBackgroundWithHeader.Style;
            moreButtons.NameWhereApplicable = _locFile.Get("Table_IntegrationTests", "Available integration tests");

            foreach (var test in _focus.TestManager.Tests)
            {
                MakeButtonForTest(moreButtons, test);
            }
        }

        private void MakeButtonForTest(ScreenSegmentTable table, IIntegrationTest test)
        {
            // The label is the test's class name, and a left click runs the test by its type
            // through the runner rather than through the instance itself.
            var button = new SubjectiveButton<IIntegrationTest>(test,
                M.m<IIntegrationTest>(I => I.GetType().Name),
                M.m<IIntegrationTest>(I =>
                    new ToolTip(
                        _locFile.Format("Button_NrightClick", "{0}\n{1}\n<color=magenta>Right click to add to queue</color>",
                            I.Description, _focus.DescribeResults(I)), 200f)),
                null, fnEffect: I => _focus.RunTest(test.GetType()));
            button.fnEffectRightClick = I => _focus.AddToQueue(I.GetType());
            // Queue membership is matched by type, so any queued instance of the same test class
            // turns this button green.
            button.Color = M.m<IIntegrationTest>(I => _focus.TestQueue.Any(t => t.GetType() == I.GetType()) ? Color.green : Color.white);
            button.TextColor = M.m<IIntegrationTest>(_focus.GlobalResults.HasTestPassed(test));
            table.AddInterpretter(button);
        }
    }
}

/*
 * Drives integration tests. The test manager and test queue live in static fields, so every Runner
 * instance shares them, while each instance owns its own personal and global result databases and
 * a game object. Tests can be queued, run singly, or started by name at a given step, and results
 * are described per step from the global database. OnStep, called each fixed update, feeds
 * personal results into the global database.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SeltaVel.Core.Constants;
using SeltaVel.Core.Logger;
using Requirements.IntegrationTests;
using Requirements.IntegrationTests.GameData;
using Requirements.IntegrationTests.GlobalDatabase;
using Requirements.IntegrationTests.Manager;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;

namespace SeltaVel.Ui.Examples.IntegrationTests
{
    public class Runner
    {
        public static ILocFile _locFile;
        public static IntegrationTestManager _testManager { get; } = new IntegrationTestManager();
        public static Queue<IIntegrationTest> _testQueue = null;

        /// <summary>
        /// Runs after the property initializer, so it replaces the manager created there and takes
        /// a fresh queue from the replacement.
        /// </summary>
        static Runner()
        {
            _locFile = Loc.GetFile("UI_Examples_IntegrationTests_Runner");

            _testManager = new IntegrationTestManager();
            _testQueue = _testManager.GetNewQueue();
        }

        /// <summary>
        /// Personal results are stored under the streaming directory with occasional saving. The
        /// local global database calls AbsorbResults straight away.
        /// </summary>
        public Runner(Guid creatorId, string creatorName)
        {
            PersonalResults = new PersonalTestResultDatabase(Get.PermanentPaths.StreamingDir().ToString(), creatorId,
                creatorName, PersonalTestResultDatabase.Instruction.OccassionalSave);
            GlobalResults = new GlobalTestResultDatabase(DatabaseType.Local);
            GlobalResults.AbsorbResults();

            TheGame = new Game(Get.Game.GetAsVersionObject());
        }

        public IntegrationTestManager TestManager => _testManager;

        public Queue<IIntegrationTest> TestQueue => _testQueue;

        public PersonalTestResultDatabase PersonalResults { get; }

        public GlobalTestResultDatabase GlobalResults { get; }

        public IGame TheGame { get; }

        public bool RunQueue()
        {
            // An empty queue returns false without asking the manager.
            if (TestQueue.Count > 0)
                return _testManager.RunQueue(PersonalResults, TheGame, TestQueue);
            return false;
        }

        public void RunTest(Type type)
        {
            _testManager.RunTest(type, PersonalResults, TheGame);
        }

        public string DescribeResults(IIntegrationTest test)
        {
            List<Guid> steps = _testManager.StepIds(test.GetType());
            StringBuilder builder = new StringBuilder();
            MasterResult masterResult = default(MasterResult);

            // Steps with no master result in the global database add no line, so a test with none
            // yields an empty string. masterResult is reused across calls by ref.
            foreach (Guid guid in steps)
            {
                if (GlobalResults.GetMasterResult(guid, ref masterResult))
                {
                    MasterResult.VersionResult latest = masterResult.GetLatestVersion();
                    builder.AppendLine(_locFile.Format("String_Passed", "passed {0} out of {1}", latest.Passes, latest.Runs));
                }
            }

            return builder.ToString();
        }

        public void AddToQueue(Type testType)
        {
            // Passed by ref so the manager may replace the shared static queue, which TestQueue
            // then reflects.
            _testManager.QueueUp(testType, ref _testQueue);
        }

        public void OnStep()
        {
            GlobalResults.AbsorbResult(PersonalResults);
        }

        public string GetStatus()
        {
            return _locFile.Format("String_TestsQueuedUp", "You have {0} tests queued up to launch\n{1}", TestQueue.Count, _testManager.GetStatus());
        }

        public void CallToKickOffTest(string testName, int step)
        {
            // Any test already running is stopped before the named one starts.
            if (_testManager.CurrentlyRunning) _testManager.CurrentRun.Stop();

            if (_testManager.RunTest(testName, PersonalResults, TheGame) && _testManager.CurrentRun != null)
                TestManager.CurrentRun.CurrentTest.MoveToStep(step);
            else
                AdvLogger.LogError("Could not convert " + testName +
                                   " into a valid integration test and kick it off, for some reason.");
        }
    }
}

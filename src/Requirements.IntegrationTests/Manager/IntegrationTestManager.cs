using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Requirements.IntegrationTests.GameData;
using SeltaVel.Core.Timing;
using UnityEngine;

namespace Requirements.IntegrationTests.Manager
{
	/// <summary>
	/// Finds the integration tests that the loaded code defines and runs one, or a queue of them, a step a frame
	/// (from the game's Update event), recording each step's outcome in the tester's database.
	/// </summary>
	public class IntegrationTestManager
	{
		private readonly List<IIntegrationTest> _tests;

		public IntegrationTestManager()
		{
			// Takes only concrete classes with a public parameterless constructor, since
			// Activator.CreateInstance needs one. Sorting by name keeps the list order stable from
			// launch to launch.
			_tests = AppDomain.CurrentDomain.GetAssemblies().SelectMany(LoadableTypes)
				.Where(t => typeof(IIntegrationTest).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface && t.GetConstructor(Type.EmptyTypes) != null)
				.OrderBy(t => t.Name).Select(t => (IIntegrationTest)Activator.CreateInstance(t)).ToList();
			// Step then runs once per frame for the life of the manager. Nothing here ever removes
			// the handler.
			GameEvents.UpdateEvent.RegWithEvent(t => Step());
		}

		public IEnumerable<IIntegrationTest> Tests => _tests;

		public IntegrationTestLogger Logger { get; } = new IntegrationTestLogger();

		public TestRun CurrentRun { get; private set; }

		public bool CurrentlyRunning => CurrentRun != null;

		public bool IsPaused { get; private set; }

		public bool IsRunningQueue => CurrentRun != null && CurrentRun.IsQueue;

		public Queue<IIntegrationTest> GetNewQueue() => new Queue<IIntegrationTest>();

		/// <summary>
		/// The ids come from a new instance, not from the one kept in Tests.
		/// </summary>
		public List<Guid> StepIds(Type type) => New(type).Steps.Select(t => t.Id).ToList();

		public void QueueUp(Type type, ref Queue<IIntegrationTest> queue)
		{
			// Each queued entry is a new instance, so no state carries over from an earlier run.
			queue.Enqueue(New(type));
		}

		/// <summary>Runs the queued tests in order, each taken off the queue as it starts; false if a test runs already or none is queued.</summary>
		public bool RunQueue(PersonalTestResultDatabase results, IGame game, Queue<IIntegrationTest> queue)
		{
			// The run keeps this queue and dequeues from it, so the caller's queue empties as
			// tests start. The empty check also ensures Next sets CurrentTest before Step or
			// GetStatus reads it.
			if (CurrentlyRunning || queue.Count == 0)
				return false;
			Start(new TestRun(this, results, game, queue, true));
			return true;
		}

		public void RunTest(Type type, PersonalTestResultDatabase results, IGame game)
		{
			if (CurrentlyRunning)
			{
				Logger.Log("A test is running already: " + type.Name + " was not started");
				return;
			}

			var queue = GetNewQueue();
			queue.Enqueue(New(type));
			Start(new TestRun(this, results, game, queue, false));
		}

		/// <summary>Runs the test of this class name; false if there is none or a test runs already.</summary>
		public bool RunTest(string name, PersonalTestResultDatabase results, IGame game)
		{
			// Matches the short or the full type name. When two tests share a short name, the
			// first in name order wins.
			var test = _tests.FirstOrDefault(t => t.GetType().Name == name || t.GetType().FullName == name);
			// Returns false without logging, unlike RunTest(Type), which logs when a test is
			// running.
			if (test == null || CurrentlyRunning)
				return false;
			RunTest(test.GetType(), results, game);
			return true;
		}

		public bool StopTest()
		{
			if (!CurrentlyRunning)
				return false;
			// Records no result for the step that was in progress.
			Logger.Log("Stopped " + CurrentRun.CurrentTest.Name);
			CurrentRun = null;
			IsPaused = false;
			return true;
		}

		public void PauseTest()
		{
			if (CurrentlyRunning)
				IsPaused = true;
		}

		public void ResumeTest()
		{
			IsPaused = false;
		}

		public string GetStatus()
		{
			if (!CurrentlyRunning)
				return "No test running";
			var test = CurrentRun.CurrentTest;
			// StepIndex is zero-based, so index 0 of three steps shows as "step 1 of 3".
			return $"Running {test.Name}{(IsRunningQueue ? " (queue)" : "")}, step {test.StepIndex + 1} of {test.Steps.Count}: {test.Steps[test.StepIndex].Name}{(IsPaused ? " (paused)" : "")}";
		}

		private void Start(TestRun run)
		{
			CurrentRun = run;
			IsPaused = false;
			run.Next();
		}

		private void Step()
		{
			if (CurrentRun == null || IsPaused)
				return;
			// Step returns false only when the queue has run out, so clearing CurrentRun ends the
			// run.
			if (!CurrentRun.Step())
				CurrentRun = null;
		}

		private static IIntegrationTest New(Type type) => (IIntegrationTest)Activator.CreateInstance(type);

		private static IEnumerable<Type> LoadableTypes(Assembly assembly)
		{
			try
			{
				return assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException e)
			{
				// Some types failed to load and appear as null entries. Dropping them keeps one
				// broken assembly from hiding the tests in the others.
				return e.Types.Where(t => t != null);
			}
		}
	}

	/// <summary>A run of one test or of a queue: the test in progress and the queue of those still to come.</summary>
	public class TestRun
	{
		private readonly IntegrationTestManager _manager;
		private readonly PersonalTestResultDatabase _results;
		private readonly IGame _game;
		private readonly Queue<IIntegrationTest> _queue;

		public TestRun(IntegrationTestManager manager, PersonalTestResultDatabase results, IGame game, Queue<IIntegrationTest> queue, bool isQueue)
		{
			_manager = manager;
			_results = results;
			_game = game;
			_queue = queue;
			IsQueue = isQueue;
		}

		public bool IsQueue { get; }

		public TestInProgress CurrentTest { get; private set; }

		public void Stop() => _manager.StopTest();

		/// <summary>Starts the next test; false if none is left.</summary>
		internal bool Next()
		{
			if (_queue.Count == 0)
				return false;
			CurrentTest = new TestInProgress(_queue.Dequeue());
			_manager.Logger.Log("Started " + CurrentTest.Name);
			return true;
		}

		/// <summary>Checks the current step once; false once the run is over.</summary>
		internal bool Step()
		{
			// A null outcome means the step is not yet decided, so it is checked again next frame
			// and nothing is recorded. An exception counts as a failure.
			var step = CurrentTest.Steps[CurrentTest.StepIndex];
			bool? outcome;
			try
			{
				outcome = step.Check();
			}
			catch (Exception e)
			{
				_manager.Logger.Log(step.Name + " threw " + e.GetType().Name + ": " + e.Message);
				outcome = false;
			}

			if (outcome == null)
				return true;
			_results.AddResult(step.Id, _game, outcome.Value);
			_manager.Logger.Log($"{CurrentTest.Name}, step {CurrentTest.StepIndex + 1} {(outcome.Value ? "passed" : "failed")}: {step.Name}");
			// A passed step moves on. A failed step ends its test at once, and the later steps get
			// no result.
			if (outcome.Value && CurrentTest.StepIndex + 1 < CurrentTest.Steps.Count)
			{
				CurrentTest.MoveToStep(CurrentTest.StepIndex + 1);
				return true;
			}

			// A failed test does not stop the queue; the next queued test starts.
			_manager.Logger.Log(CurrentTest.Name + (outcome.Value ? " passed" : " failed"));
			return Next();
		}
	}

	/// <summary>A test being run and the step it is at.</summary>
	public class TestInProgress
	{
		public TestInProgress(IIntegrationTest test)
		{
			Test = test;
			// The steps are read once, when the test starts.
			Steps = test.Steps;
		}

		public IIntegrationTest Test { get; }

		public IList<TestStep> Steps { get; }

		public string Name => Test.GetType().Name;

		public int StepIndex { get; private set; }

		public void MoveToStep(int step)
		{
			StepIndex = step;
		}
	}

	/// <summary>The runner's log: lines stamped with the game time.</summary>
	public class IntegrationTestLogger
	{
		private readonly StringBuilder _log = new StringBuilder();

		public bool HasAnything => _log.Length > 0;

		public void Log(string line)
		{
			// Time.time is in seconds, e.g. "[12.34s] Started SomeTest".
			_log.AppendLine($"[{Time.time:0.00}s] {line}");
		}

		public void Wipe()
		{
			_log.Clear();
		}

		public string Print() => _log.ToString();
	}
}

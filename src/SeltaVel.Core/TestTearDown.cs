using System;
using System.Collections.Generic;

namespace SeltaVel.Core
{
	public enum TeardownPhase
	{
		isOnAwake,
		P2_Subsystems,
		PostGame
	}

	/// <summary>Singletons register their teardown here; tests and a new game run them all, phase by phase.</summary>
	public static class TestTearDown
	{
		private static readonly List<KeyValuePair<TeardownPhase, Action>> _teardowns = new List<KeyValuePair<TeardownPhase, Action>>();

		public static void RegisterForSingletonTeardown(TeardownPhase phase, Action teardown)
		{
			_teardowns.Add(new KeyValuePair<TeardownPhase, Action>(phase, teardown));
		}

		public static void TearDownAll()
		{
			var all = new List<KeyValuePair<TeardownPhase, Action>>(_teardowns);
			_teardowns.Clear();
			all.Sort((a, b) => a.Key.CompareTo(b.Key));
			all.ForEach(t => t.Value());
		}
	}

	/// <summary>The network role of this game; a single player game is disconnected.</summary>
	public static class Net
	{
		public static bool IsServer { get; set; }
		public static bool IsClient { get; set; }
		public static bool IsDisconnected => !IsServer && !IsClient;
	}
}

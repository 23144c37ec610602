/*
 * Each event keeps a list of handlers; a subclass's Raise hands a call to Each, which runs it on
 * every handler, through Entry.CurrentProfile.Time when P.Active is true and ProfileName is set.
 * Each remembers that call, so a handler registered later with callNowIfRaised gets the latest
 * raise at once. GameEvents holds the game's events as static fields, and its instance methods
 * raise a few of them.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Profiling;

namespace SeltaVel.Core.Timing
{
	/// <summary>One event of the game: handlers register with it and the game raises it.</summary>
	public class GameEvent<TAction> where TAction : Delegate
	{
		private readonly List<TAction> _handlers = new List<TAction>();
		/// <summary>
		/// The call of the latest raise, with its argument captured, which RegWithEvent replays for
		/// late handlers; null until the first raise.
		/// </summary>
		private Action<TAction> _lastCall;

		/// <summary>The group the profiler times this event's handlers in while P.Active; null for an event it does not time.</summary>
		public string ProfileName;

		public void RegWithEvent(TAction handler, bool callNowIfRaised = false)
		{
			_handlers.Add(handler);
			// Handlers are not checked for duplicates, so a handler registered twice runs twice
			// per raise.
			if (callNowIfRaised && _lastCall != null)
				_lastCall(handler);
		}

		public void UnregWithEvent(TAction handler) => _handlers.Remove(handler);

		protected void Each(Action<TAction> call)
		{
			_lastCall = call;
			// A copy is looped over so that handlers can register or unregister during a raise
			// without breaking the loop; such changes count from the next raise.
			foreach (var handler in _handlers.ToArray())
			{
				if (P.Active && ProfileName != null)
					Entry.CurrentProfile.Time(ProfileName, handler, () => call(handler));
				else
					call(handler);
			}
		}
	}

	public class GameEvent : GameEvent<Action>
	{
		public void Raise() => Each(t => t());
	}

	public class GameEventOf<T> : GameEvent<Action<T>>
	{
		public void Raise(T value) => Each(t => t(value));
	}

	public class UiSettings
	{
		public readonly int FontSize;

		public UiSettings(int fontSize)
		{
			FontSize = fontSize;
		}
	}

	/// <summary>The game's frame and state events. The game's Unity callbacks raise them.</summary>
	public class GameEvents
	{
		public static readonly GameEvent AwakeEvent = new GameEvent();
		public static readonly GameEvent StartEvent = new GameEvent();
		public static readonly GameEventOf<ITimeStep> UpdateEvent = new GameEventOf<ITimeStep> { ProfileName = "Update" };
		public static readonly GameEventOf<ITimeStep> FixedUpdateEvent = new GameEventOf<ITimeStep> { ProfileName = "FixedUpdate" };
		public static readonly GameEvent LateUpdate = new GameEvent { ProfileName = "LateUpdate" };
		public static readonly GameEvent OnGui = new GameEvent { ProfileName = "OnGui" };
		public static readonly GameEvent SceneChange = new GameEvent();
		public static readonly GameEvent ProfileChange = new GameEvent();
		public static readonly GameEvent LocalisationUpdated = new GameEvent();
		public static readonly GameEvent GameMenuDesired = new GameEvent();
		public static readonly GameEventOf<UiSettings> UiSettingsRedefined = new GameEventOf<UiSettings>();

		public void __UiSettingsRedefined(UiSettings settings) => UiSettingsRedefined.Raise(settings);

		public void __GameMenuDesired() => GameMenuDesired.Raise();

		public static readonly GameEvent RebuildMaterials = new GameEvent();
		public static readonly GameEvent RetriggerMusic = new GameEvent();

		public void __RebuildMaterials() => RebuildMaterials.Raise();

		public void __RetriggerMusic() => RetriggerMusic.Raise();
	}
}

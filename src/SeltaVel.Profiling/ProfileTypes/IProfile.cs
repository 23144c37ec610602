/*
 * Defines the two kinds of profile that ProfileCollection builds. A ProfileGroup holds handler
 * profiles in its own hierarchy and reports zero timings. A TimedProfile gets one duration per
 * call through Add from ProfileCollection.Time. Both take their time since reset from the
 * collection that created them, so one stopwatch restart in ResetNow covers every profile.
 */
using System.Threading;
using SeltaVel.Profiling.ProfileTypes.Internal;

namespace SeltaVel.Profiling.ProfileTypes
{
	/// <summary>None: a timed profile; Group: a profile that holds others.</summary>
	public enum DisplayType
	{
		None,
		Group
	}

	public interface IProfile
	{
		DisplayType DisplayType { get; }
		string ProfileName { get; }
		int Calls { get; }
		bool FirstCalledOnMainThread { get; }
		float AverageCallDuration { get; }
		float MaxCallDuration { get; }
		float TotalTime { get; }
		float RealTimeSinceReset { get; }
	}

	public interface IWithHierarchy
	{
		ProfileHierarchy Hierarchy { get; }
	}

	/// <summary>A group of profiles; its numbers are its children's.</summary>
	public class ProfileGroup : IProfile, IWithHierarchy
	{
		private readonly ProfileCollection _collection;

		public ProfileGroup(string name, ProfileCollection collection)
		{
			ProfileName = name;
			_collection = collection;
		}

		public ProfileHierarchy Hierarchy { get; } = new ProfileHierarchy();
		public DisplayType DisplayType => DisplayType.Group;
		public string ProfileName { get; }
		public int Calls => 0;
		public bool FirstCalledOnMainThread => true;
		public float AverageCallDuration => 0f;
		public float MaxCallDuration => 0f;
		public float TotalTime => 0f;
		public float RealTimeSinceReset => _collection.RealTimeSinceReset;
	}

	/// <summary>The calls of one timed piece of code: their count, average, longest and total duration (seconds).</summary>
	public class TimedProfile : IProfile
	{
		private readonly ProfileCollection _collection;
		/// <summary>
		/// Set on the first Add only, so it records the thread of the first call; Reset leaves it
		/// as it is.
		/// </summary>
		private bool? _firstCalledOnMainThread;

		public TimedProfile(string name, ProfileCollection collection)
		{
			ProfileName = name;
			_collection = collection;
		}

		public DisplayType DisplayType => DisplayType.None;
		public string ProfileName { get; }
		public int Calls { get; private set; }
		public bool FirstCalledOnMainThread => _firstCalledOnMainThread ?? true;
		/// <summary>
		/// With 0 calls this gives 0 instead of dividing by zero; three calls totalling 0.03 s
		/// average 0.01 s.
		/// </summary>
		public float AverageCallDuration => Calls == 0 ? 0f : TotalTime / Calls;
		public float MaxCallDuration { get; private set; }
		public float TotalTime { get; private set; }
		public float RealTimeSinceReset => _collection.RealTimeSinceReset;

		public void Add(float duration)
		{
			_firstCalledOnMainThread ??= Thread.CurrentThread.ManagedThreadId == Entry.MainThreadId;
			Calls++;
			TotalTime += duration;
			// MaxCallDuration starts at 0 and is set back to 0 by Reset, so the first positive
			// duration after either becomes the maximum.
			if (duration > MaxCallDuration)
				MaxCallDuration = duration;
		}

		public void Reset()
		{
			Calls = 0;
			TotalTime = 0f;
			MaxCallDuration = 0f;
		}
	}
}

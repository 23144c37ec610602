using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using SeltaVel.Profiling.ProfileTypes;
using SeltaVel.Profiling.ProfileTypes.Internal;

namespace SeltaVel.Profiling
{
	/// <summary>The profiler's switch: while Active, the game's frame events time their handlers into Entry.CurrentProfile.</summary>
	public static class P
	{
		public static bool Active;
	}

	/// <summary>The profile collection that timings go to now.</summary>
	public static class Entry
	{
		internal static readonly int MainThreadId = Thread.CurrentThread.ManagedThreadId;

		public static ProfileCollection CurrentProfile { get; private set; } = new ProfileCollection();

		/// <summary>Timings from now on go to a new collection; the old one keeps what it has.</summary>
		public static void CreateNewProfile()
		{
			CurrentProfile = new ProfileCollection();
		}

		public static void Export(StringBuilder builder)
		{
			CurrentProfile.Export(builder);
		}
	}

	/// <summary>Timed profiles in groups: a group a profiled event, a timed profile a handler of it.</summary>
	public class ProfileCollection : IWithHierarchy
	{
		private readonly Stopwatch _sinceReset = Stopwatch.StartNew();

		/// <summary>The profiler hides rows whose longest call took less than this (seconds).</summary>
		public float minTimeFilter;

		public ProfileHierarchy Hierarchy { get; } = new ProfileHierarchy();

		public float RealTimeSinceReset => (float)_sinceReset.Elapsed.TotalSeconds;

		/// <summary>Runs the call and adds its duration to the profile named after the handler, in the group.</summary>
		public void Time(string group, Delegate handler, Action call)
		{
			var name = (handler.Target?.GetType() ?? handler.Method.DeclaringType).Name + "." + handler.Method.Name;
			var profile = Hierarchy.Get(group, () => new ProfileGroup(group, this)).Hierarchy.Get(name, () => new TimedProfile(name, this));
			var watch = Stopwatch.StartNew();
			try
			{
				call();
			}
			finally
			{
				profile.Add((float)watch.Elapsed.TotalSeconds);
			}
		}

		public void ResetNow()
		{
			foreach (var group in Hierarchy.Profiles)
				foreach (var profile in ((IWithHierarchy)group).Hierarchy.Profiles)
					((TimedProfile)profile).Reset();
			_sinceReset.Restart();
		}

		/// <summary>One line a profile: name (indented by depth), average and max ms, calls, total s.</summary>
		public void Export(StringBuilder builder)
		{
			builder.AppendLine("Name\tAverage [ms]\tMax [ms]\tCalls\tTotal [s]");
			foreach (var group in Hierarchy.Profiles)
			{
				builder.AppendLine(group.ProfileName);
				foreach (var p in ((IWithHierarchy)group).Hierarchy.Profiles)
					builder.AppendLine($"\t{p.ProfileName}\t{p.AverageCallDuration * 1000f:0.###}\t{p.MaxCallDuration * 1000f:0.###}\t{p.Calls}\t{p.TotalTime:0.###}");
			}
		}
	}
}

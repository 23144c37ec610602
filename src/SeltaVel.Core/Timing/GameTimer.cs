using UnityEngine;

namespace SeltaVel.Core.Timing
{
	/// <summary>Unity's clock, cached once a frame so that every reader of a frame sees the same values.</summary>
	public class GameTimer
	{
		public static GameTimer Instance { get; } = new GameTimer();

		public float TimeCache { get; private set; }
		public float DeltaTimeCache { get; private set; }
		public float RealTimeSinceStartUpCache { get; private set; }
		public float TimeScaleCache { get; private set; } = 1f;
		public ulong FrameCounterUpdate { get; private set; }

		public void NewFrame()
		{
			TimeCache = Time.time;
			DeltaTimeCache = Time.deltaTime;
			RealTimeSinceStartUpCache = Time.realtimeSinceStartup;
			TimeScaleCache = Time.timeScale;
			FrameCounterUpdate++;
		}
	}
}

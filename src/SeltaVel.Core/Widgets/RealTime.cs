using UnityEngine;

namespace SeltaVel.Core.Widgets
{
	/// <summary>A moment in real time, and the seconds since it.</summary>
	public class RealTime
	{
		private float? _time;

		public void Now() => _time = Time.realtimeSinceStartup;

		public bool NeverSet() => !_time.HasValue;

		public float Since => _time.HasValue ? Time.realtimeSinceStartup - _time.Value : float.MaxValue;
	}

	public interface ITicker
	{
		bool CheckAndReset();
	}

	/// <summary>Ticks once each period of real time; a period of zero or less never ticks.</summary>
	public class Ticker_RealTime : ITicker
	{
		private readonly float _period;
		private readonly RealTime _last = new RealTime();

		public Ticker_RealTime(float period = -1)
		{
			_period = period;
			_last.Now();
		}

		public bool CheckAndReset()
		{
			if (_period <= 0 || _last.Since < _period)
				return false;
			_last.Now();
			return true;
		}
	}

	/// <summary>Ticks once each period of game time.</summary>
	public class Ticker_GameTime : ITicker
	{
		private readonly float _period;
		private float _last = Time.time;

		public Ticker_GameTime(float period)
		{
			_period = period;
		}

		public bool CheckAndReset()
		{
			if (Time.time - _last < _period)
				return false;
			_last = Time.time;
			return true;
		}
	}
}

using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SeltaVel.Core.Control.Tuning
{
	public enum Polarity
	{
		Positive,
		Negative
	}

	/// <summary>The acceleration measured at one drive (control variable).</summary>
	public struct DriveAcceleration
	{
		public float Drive;
		public float Acceleration;

		public DriveAcceleration(float drive, float acceleration)
		{
			Drive = drive;
			Acceleration = acceleration;
		}
	}

	/// <summary>Measures how the process accelerates at each drive; the controller master hands it the process while it is not done.</summary>
	public interface IAccelerationMeasurement
	{
		bool IsDone();

		/// <summary>Called each fixed step with the process variable: the drive to apply.</summary>
		float Measure(float processVariable, float deltaTime);

		AccelerationSystemModel GetSystemModel();

		float MaximumPositiveRate { get; }

		float MaximumNegativeRate { get; }

		Polarity Polarity { get; }

		int Steps { get; }

		/// <summary>The measured pairs, in the order of their drives.</summary>
		IList<DriveAcceleration> Pairs { get; }
	}

	/// <summary>
	/// Steps the drive through evenly spaced levels from -1 to 1, holding each for a second and measuring the change of rate
	/// over it. The levels are taken from both ends in turn (-1, 1, then the next inwards...) so that the direction toggles
	/// and the rate the one level builds the next removes.
	/// </summary>
	public class AccelerationCurveMeasurementToggleDirection : IAccelerationMeasurement
	{
		private const float TimePerLevel = 1f;
		private const float SettleTime = 0.25f;
		private readonly DriveAcceleration[] _pairs;
		private readonly List<int> _order = new List<int>();
		private int _done;
		private float _time;
		private float _lastProcessVariable;
		private bool _hasLast;
		private float? _startRate;
		private float _startTime;

		public AccelerationCurveMeasurementToggleDirection(int steps)
		{
			Steps = steps;
			_pairs = new DriveAcceleration[steps];
			for (int i = 0; i < steps; i++)
				_pairs[i].Drive = -1f + 2f * i / (steps - 1);
			for (int i = 0; i < (steps + 1) / 2; i++)
			{
				_order.Add(i);
				if (steps - 1 - i != i)
					_order.Add(steps - 1 - i);
			}
		}

		public int Steps { get; }

		public IList<DriveAcceleration> Pairs => _pairs;

		public float MaximumPositiveRate { get; private set; }

		public float MaximumNegativeRate { get; private set; }

		public Polarity Polarity => _pairs[Steps - 1].Acceleration >= _pairs[0].Acceleration ? Polarity.Positive : Polarity.Negative;

		public bool IsDone() => _done >= Steps;

		public AccelerationSystemModel GetSystemModel() => new AccelerationSystemModel(_pairs);

		public float Measure(float processVariable, float deltaTime)
		{
			if (IsDone())
				return 0f;
			if (_hasLast)
			{
				// the rate over the last step, which was driven at the current level once this level has started
				float rate = (processVariable - _lastProcessVariable) / deltaTime;
				MaximumPositiveRate = Mathf.Max(MaximumPositiveRate, rate);
				MaximumNegativeRate = Mathf.Min(MaximumNegativeRate, rate);
				if (_startRate == null && _time >= SettleTime)
				{
					_startRate = rate;
					_startTime = _time;
				}
				else if (_startRate != null && _time >= TimePerLevel)
				{
					_pairs[_order[_done]].Acceleration = (rate - _startRate.Value) / (_time - _startTime);
					_done++;
					_time = 0f;
					_startRate = null;
				}
			}

			_lastProcessVariable = processVariable;
			_hasLast = true;
			_time += deltaTime;
			return IsDone() ? 0f : _pairs[_order[_done]].Drive;
		}
	}

	/// <summary>The process as measured: its acceleration at any drive, interpolated between the measured pairs.</summary>
	public class AccelerationSystemModel
	{
		private readonly DriveAcceleration[] _pairs;

		public AccelerationSystemModel(IEnumerable<DriveAcceleration> pairs)
		{
			_pairs = pairs.OrderBy(t => t.Drive).ToArray();
		}

		public float Acceleration(float drive)
		{
			if (drive <= _pairs[0].Drive)
				return _pairs[0].Acceleration;
			for (int i = 1; i < _pairs.Length; i++)
			{
				if (drive <= _pairs[i].Drive)
					return Mathf.Lerp(_pairs[i - 1].Acceleration, _pairs[i].Acceleration, Mathf.InverseLerp(_pairs[i - 1].Drive, _pairs[i].Drive, drive));
			}

			return _pairs[_pairs.Length - 1].Acceleration;
		}

		/// <summary>The smaller of the accelerations at full drive either way.</summary>
		public float FullDriveAcceleration => Mathf.Min(Mathf.Abs(Acceleration(1f)), Mathf.Abs(Acceleration(-1f)));
	}
}

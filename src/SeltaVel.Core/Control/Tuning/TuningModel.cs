using System.Collections.Generic;
using UnityEngine;

namespace SeltaVel.Core.Control.Tuning
{
	/// <summary>Times and positions of a simulated run.</summary>
	public class XYHistory
	{
		public IList<float> Times { get; private set; } = new List<float>();

		public IList<float> Positions { get; private set; } = new List<float>();

		public void Add(float time, float position)
		{
			Times.Add(time);
			Positions.Add(position);
		}

		/// <summary>Keeps <paramref name="count"/> evenly spread points, the first and the last among them.</summary>
		public void DownsampleTo(int count)
		{
			if (Times.Count <= count)
				return;
			var times = new List<float>();
			var positions = new List<float>();
			for (int i = 0; i < count; i++)
			{
				int index = Mathf.RoundToInt(i * (Times.Count - 1) / (float)(count - 1));
				times.Add(Times[index]);
				positions.Add(Positions[index]);
			}

			Times = times;
			Positions = positions;
		}
	}

	/// <summary>
	/// Simulates a PID on the system model: from rest at 0 the set point is the ramping point, then minus the ramping point.
	/// The error is the time taken to first reach the set point each way, plus the error weight times the integral of the
	/// absolute position error after it was reached.
	/// </summary>
	public class TuningModel
	{
		private readonly AccelerationSystemModel _model;
		private readonly float _kp;
		private readonly float _kd;
		private readonly float _ki;
		private readonly float _errorWeight;

		public TuningModel(AccelerationSystemModel model, float kp, float kd, float ki, float errorWeight)
		{
			_model = model;
			_kp = kp;
			_kd = kd;
			_ki = ki;
			_errorWeight = errorWeight;
		}

		public XYHistory History { get; private set; }

		public float TimeWeWentNegative { get; private set; }

		public float Error { get; private set; }

		public void AllowLogging() => History = new XYHistory();

		public void RunTuning(float dt, float ramp)
		{
			var pid = new PidController();
			pid.kP.Us = _kp;
			pid.kD.Us = _kd;
			pid.kI.Us = _ki;
			// long enough for several full-drive crossings from one ramping point to the other
			float phaseTime = Mathf.Min(8f * Mathf.Sqrt(2f * ramp / Mathf.Max(_model.FullDriveAcceleration, 0.001f)) + 2f, 60f);
			float position = 0f, rate = 0f, time = 0f, rampTime = 0f, integral = 0f;
			foreach (float setPoint in new[] { ramp, -ramp })
			{
				float start = time;
				bool reached = false;
				while (time - start < phaseTime)
				{
					History?.Add(time, position);
					rate += _model.Acceleration(pid.Control(setPoint, position, dt)) * dt;
					position += rate * dt;
					time += dt;
					if (reached)
						integral += Mathf.Abs(setPoint - position) * dt;
					else if (setPoint > 0 ? position >= setPoint : position <= setPoint)
					{
						reached = true;
						rampTime += time - start;
					}
				}

				if (!reached)
					rampTime += phaseTime * (1f + Mathf.Abs(setPoint - position) / ramp);
				if (setPoint > 0)
					TimeWeWentNegative = time;
			}

			History?.Add(time, position);
			Error = rampTime + _errorWeight * integral;
		}
	}

	/// <summary>Searches the gain, derivative time and integral time that give the model the least error.</summary>
	public class Tuner
	{
		private static readonly float[] Lowest = { 0.0001f, 0f, 2f };
		private static readonly float[] Highest = { 5f, 20f, PidController.IntegralOff };
		private readonly AccelerationSystemModel _model;

		public Tuner(AccelerationSystemModel model)
		{
			_model = model;
		}

		/// <summary>Searches from full drive at the ramp's error, 1 s derivative time and no integral.</summary>
		public void Tune(float dt, float ramp, float errWeight, out float kp, out float kd, out float ki)
		{
			float[] best = { 1f / ramp, 1f, PidController.IntegralOff };
			float least = Run(best, dt, ramp, errWeight);
			float scale = 1f;
			for (int iteration = 0; iteration < 200 && scale > 0.01f; iteration++)
			{
				bool improved = false;
				for (int i = 0; i < 3; i++)
				{
					foreach (int direction in new[] { 1, -1 })
					{
						var trial = (float[])best.Clone();
						// the derivative time moves in seconds, the gain and integral time by factors
						trial[i] = Mathf.Clamp(i == 1 ? best[i] + direction * scale : best[i] * Mathf.Pow(2f, direction * scale), Lowest[i], Highest[i]);
						float error = Run(trial, dt, ramp, errWeight);
						if (error < least)
						{
							least = error;
							best = trial;
							improved = true;
						}
					}
				}

				if (!improved)
					scale /= 2f;
			}

			kp = best[0];
			kd = best[1];
			ki = best[2];
		}

		private float Run(float[] values, float dt, float ramp, float errWeight)
		{
			var model = new TuningModel(_model, values[0], values[1], values[2], errWeight);
			model.RunTuning(dt, ramp);
			return model.Error;
		}
	}
}

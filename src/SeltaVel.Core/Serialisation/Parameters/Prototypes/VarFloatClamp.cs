/*
 * Enums that steer how Var<T> reports a set value, and a float Var whose Limit applies its
 * NoLimitMode; for example min 0, max 10, mode Max turns -3 into 0 but leaves 15 as 15.
 */
using UnityEngine;

namespace SeltaVel.Core.Serialisation.Parameters.Prototypes
{
	public enum ChangeResponseType
	{
		CallChangeAction,
		DoNothing
	}

	public enum ChangeFunctionCallType
	{
		Initial,
		Changed
	}

	/// <summary>A float parameter kept between a minimum and a maximum.</summary>
	public class VarFloatClamp : Var<float>
	{
		private readonly float _min;
		private readonly float _max;
		private readonly NoLimitMode _mode;

		public VarFloatClamp(float value, float min, float max, NoLimitMode mode) : base(value)
		{
			_min = min;
			_max = max;
			_mode = mode;
			// The base constructor stored the raw value before the bounds were set, so it is
			// limited again here without calling a change action.
			ControlSyncType(value, ChangeResponseType.DoNothing);
		}

		protected override float Limit(float value) => _mode switch
		{
			NoLimitMode.Clamp => Mathf.Clamp(value, _min, _max),
			NoLimitMode.Max => Mathf.Max(value, _min),
			NoLimitMode.Min => Mathf.Min(value, _max),
			_ => value
		};
	}
}

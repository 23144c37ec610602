using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace SeltaVel.Core.Serialisation.Parameters.Prototypes
{
	/// <summary>A parameter of a prototype: a value that the interface edits in place.</summary>
	public class Var<T>
	{
		private T _us;
		private Action<T, T, ChangeFunctionCallType> _changeAction;
		private bool _callWhenUnchanged;

		public Var()
		{
		}

		public Var(T value)
		{
			_us = value;
		}

		/// <summary>The value; setting it keeps it within its limits and calls the change action.</summary>
		public T Us
		{
			get => _us;
			set => ControlSyncType(value, ChangeResponseType.CallChangeAction);
		}

		/// <summary>Sets the value; the response says whether the change action hears of it.</summary>
		public void ControlSyncType(T value, ChangeResponseType response)
		{
			T old = _us;
			_us = Limit(value);
			if (response == ChangeResponseType.CallChangeAction && _changeAction != null && (_callWhenUnchanged || !EqualityComparer<T>.Default.Equals(old, _us)))
				_changeAction(_us, old, ChangeFunctionCallType.Changed);
		}

		/// <summary>The action called with (new value, old value) when the value is set.</summary>
		public void SetChangeAction(Action<T, T, ChangeFunctionCallType> action, bool callNow, bool callWhenUnchanged)
		{
			_changeAction = action;
			_callWhenUnchanged = callWhenUnchanged;
			if (callNow)
				action(_us, _us, ChangeFunctionCallType.Initial);
		}

		protected virtual T Limit(T value) => value;

		public static implicit operator T(Var<T> v) => v.Us;

		public override string ToString() => Us?.ToString();
	}

	/// <summary>A lower and an upper bound held as one Vector2 (x lower, y upper); neither passes the other.</summary>
	public class VarVector2PairClamp : Var<Vector2>
	{
		public VarVector2PairClamp(Vector2 value) : base(value)
		{
		}

		public float Lower
		{
			get => Us.x;
			set => Us = new Vector2(Mathf.Min(value, Us.y), Us.y);
		}

		public float Upper
		{
			get => Us.y;
			set => Us = new Vector2(Us.x, Mathf.Max(value, Us.x));
		}

		public string LowerToString() => Lower.ToString("0.##", CultureInfo.InvariantCulture);

		public string UpperToString() => Upper.ToString("0.##", CultureInfo.InvariantCulture);
	}
}

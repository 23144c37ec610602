using System.Globalization;
using UnityEngine;

namespace SeltaVel.Core.Serialisation.Parameters.Prototypes
{
	/// <summary>A parameter of a prototype: a value that the interface edits in place.</summary>
	public class Var<T>
	{
		public T Us;

		public Var()
		{
		}

		public Var(T value)
		{
			Us = value;
		}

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
			set => Us.x = Mathf.Min(value, Us.y);
		}

		public float Upper
		{
			get => Us.y;
			set => Us.y = Mathf.Max(value, Us.x);
		}

		public string LowerToString() => Lower.ToString("0.##", CultureInfo.InvariantCulture);

		public string UpperToString() => Upper.ToString("0.##", CultureInfo.InvariantCulture);
	}
}

using System;

namespace SeltaVel.Core.Help
{
	/// <summary>Rounding of floats to a number of decimals or to a step.</summary>
	public static class Rounding
	{
		public static float R0(this float value)
		{
			return (float)Math.Round(value, 0);
		}

		public static float R1(this float value)
		{
			return (float)Math.Round(value, 1);
		}

		public static float R2(this float value)
		{
			return (float)Math.Round(value, 2);
		}

		public static float R3(this float value)
		{
			return (float)Math.Round(value, 3);
		}

		/// <summary>The nearest multiple of the increment (the value itself if the increment is not positive).</summary>
		public static float RIncrement(float value, float increment)
		{
			if (increment <= 0f || float.IsNaN(increment) || float.IsInfinity(value))
			{
				return value;
			}
			return (float)(Math.Round(value / (double)increment) * increment);
		}

		/// <summary>The nearest whole number.</summary>
		public static int FloatToInt(this float value)
		{
			return (int)Math.Round(value);
		}
	}
}

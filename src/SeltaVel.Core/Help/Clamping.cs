/*
 * Float clamping as extension methods; the lower bound is checked first.
 */
namespace SeltaVel.Core.Help
{
	/// <summary>Keeping floats within limits.</summary>
	public static class Clamping
	{
		public static float Clamp(this float value, float min, float max)
		{
			if (value < min)
			{
				return min;
			}
			// NaN fails both comparisons and is returned unchanged.
			return value > max ? max : value;
		}

		public static float Clamp01(this float value)
		{
			return Clamp(value, 0f, 1f);
		}
	}
}

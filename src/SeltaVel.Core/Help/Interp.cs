namespace SeltaVel.Core.Help
{
	/// <summary>Interpolation between two points.</summary>
	public static class Interp
	{
		/// <summary>
		/// The line through (x1, y1) and (x2, y2) read at x, kept between y1 and y2 (y1 before x1, y2 after x2).
		/// Note the order: both x values come first, then both y values.
		/// </summary>
		public static float TwoPointsClamped(float x1, float x2, float y1, float y2, float x)
		{
			if (x1 == x2)
			{
				return x < x1 ? y1 : y2;
			}
			float t = ((x - x1) / (x2 - x1)).Clamp01();
			return y1 + (y2 - y1) * t;
		}
	}
}

using UnityEngine;

namespace SeltaVel.Core.Maths
{
	/// <summary>A Catmull-Rom spline through 2D points (the end points are repeated as their own neighbours).</summary>
	public static class SplineCurve2d
	{
		/// <summary>Points along the curve: pointsPerSegment for each gap between consecutive points, then the last point.</summary>
		public static Vector2[] Make(Vector2[] points, int pointsPerSegment)
		{
			if (points == null || points.Length == 0)
			{
				return new Vector2[0];
			}
			if (points.Length == 1 || pointsPerSegment < 1)
			{
				return (Vector2[])points.Clone();
			}

			int segments = points.Length - 1;
			Vector2[] result = new Vector2[segments * pointsPerSegment + 1];
			int index = 0;
			for (int s = 0; s < segments; s++)
			{
				Vector2 p0 = points[s > 0 ? s - 1 : 0];
				Vector2 p1 = points[s];
				Vector2 p2 = points[s + 1];
				Vector2 p3 = points[s + 2 < points.Length ? s + 2 : points.Length - 1];
				for (int i = 0; i < pointsPerSegment; i++)
				{
					float t = i / (float)pointsPerSegment;
					result[index++] = CatmullRom(p0, p1, p2, p3, t);
				}
			}
			result[index] = points[points.Length - 1];
			return result;
		}

		private static Vector2 CatmullRom(Vector2 p0, Vector2 p1, Vector2 p2, Vector2 p3, float t)
		{
			float t2 = t * t;
			float t3 = t2 * t;
			float x = 0.5f * (2f * p1.x + (-p0.x + p2.x) * t + (2f * p0.x - 5f * p1.x + 4f * p2.x - p3.x) * t2 + (-p0.x + 3f * p1.x - 3f * p2.x + p3.x) * t3);
			float y = 0.5f * (2f * p1.y + (-p0.y + p2.y) * t + (2f * p0.y - 5f * p1.y + 4f * p2.y - p3.y) * t2 + (-p0.y + 3f * p1.y - 3f * p2.y + p3.y) * t3);
			return new Vector2(x, y);
		}
	}
}

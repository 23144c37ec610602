/*
 * Pairs two integers with value equality, where Equals, both operators and the hash all use both
 * fields, and text such as 1920x1080.
 */
using System;

namespace SeltaVel.Core.Types
{
	/// <summary>A pair of whole numbers, such as a screen resolution.</summary>
	public struct Vector2i : IEquatable<Vector2i>
	{
		public int x;

		public int y;

		public Vector2i(int x, int y)
		{
			this.x = x;
			this.y = y;
		}

		public bool Equals(Vector2i other)
		{
			return x == other.x && y == other.y;
		}

		public override bool Equals(object obj)
		{
			return obj is Vector2i other && Equals(other);
		}

		public override int GetHashCode()
		{
			// Scales x by 397 before the xor, so swapped pairs differ: (1, 2) hashes to 399 and
			// (2, 1) to 795.
			return (x * 397) ^ y;
		}

		/// <summary>"x x y", e.g. "1920x1080".</summary>
		public override string ToString()
		{
			return $"{x}x{y}";
		}

		public static bool operator ==(Vector2i left, Vector2i right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(Vector2i left, Vector2i right)
		{
			return !left.Equals(right);
		}
	}
}

/*
 * Holds a colour as four bytes and converts to and from Unity's float Color by scaling with 255,
 * rounding and clamping into 0 to 255, so a round trip can move a channel slightly. Equality
 * compares all four channels.
 */
using System;
using UnityEngine;

namespace SeltaVel.Core.Types
{
	/// <summary>A colour as four bytes (red, green, blue, alpha), as the icon designer draws with and the profile saves.</summary>
	public struct Rgba : IEquatable<Rgba>
	{
		public byte R;

		public byte G;

		public byte B;

		public byte A;

		public Rgba(byte r, byte g, byte b, byte a)
		{
			R = r;
			G = g;
			B = b;
			A = a;
		}

		public Rgba(Color color)
		{
			R = ToByte(color.r);
			G = ToByte(color.g);
			B = ToByte(color.b);
			A = ToByte(color.a);
		}

		public Color ToColor()
		{
			return new Color(R / 255f, G / 255f, B / 255f, A / 255f);
		}

		/// <summary>The same colour with another alpha.</summary>
		public Rgba ChangeAlpha(byte alpha)
		{
			return new Rgba(R, G, B, alpha);
		}

		public bool Equals(Rgba other)
		{
			return R == other.R && G == other.G && B == other.B && A == other.A;
		}

		public override bool Equals(object obj)
		{
			return obj is Rgba other && Equals(other);
		}

		public override int GetHashCode()
		{
			// Packs each channel into its own byte, so different colours never share a hash.
			return (R << 24) | (G << 16) | (B << 8) | A;
		}

		public override string ToString()
		{
			return $"RGBA({R}, {G}, {B}, {A})";
		}

		public static bool operator ==(Rgba left, Rgba right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(Rgba left, Rgba right)
		{
			return !left.Equals(right);
		}

		private static byte ToByte(float channel)
		{
			// Rounds half to even, then clamps: 0.5 gives 127.5, which rounds to 128; 1.2 gives
			// 306, which clamps to 255.
			int value = (int)Math.Round(channel * 255f);
			return (byte)(value < 0 ? 0 : value > 255 ? 255 : value);
		}
	}
}

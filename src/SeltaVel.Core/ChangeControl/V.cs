/*
 * Parses, orders and serializes the release versions that the change lists sort and filter by.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace SeltaVel.Core.ChangeControl
{
	/// <summary>A release version, "major.minor.build"; equal by value, ordered oldest first; written as its text in JSON.</summary>
	[JsonConverter(typeof(VJsonConverter))]
	public class V : IComparable<V>
	{
		public readonly int Major;

		public readonly int Minor;

		public readonly int Build;

		public V(int major, int minor, int build)
		{
			Major = major;
			Minor = minor;
			Build = build;
		}

		public static V Parse(string text)
		{
			string[] parts = text.Split('.');
			// Missing parts become 0, so "2" gives 2.0.0 and "1.4" gives 1.4.0. Parts after the
			// third are ignored, and a part that is not an integer makes int.Parse throw.
			return new V(int.Parse(parts[0]), parts.Length > 1 ? int.Parse(parts[1]) : 0, parts.Length > 2 ? int.Parse(parts[2]) : 0);
		}

		public int CompareTo(V other)
		{
			// Parts compare as numbers from Major down: 1.10.0 against 1.9.5 ties on Major, then
			// Minor 10 beats 9, so it is newer.
			int c = Major.CompareTo(other.Major);
			if (c == 0)
			{
				c = Minor.CompareTo(other.Minor);
			}
			return c != 0 ? c : Build.CompareTo(other.Build);
		}

		public override bool Equals(object obj)
		{
			return obj is V v && CompareTo(v) == 0;
		}

		public override int GetHashCode()
		{
			// Equal versions give equal hashes, as Equals needs; 1.2.3 hashes to 1002003.
			return (Major * 1000 + Minor) * 1000 + Build;
		}

		public override string ToString()
		{
			return $"{Major}.{Minor}.{Build}";
		}

		private class VJsonConverter : JsonConverter<V>
		{
			public override V Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
			{
				return Parse(reader.GetString());
			}

			public override void Write(Utf8JsonWriter writer, V value, JsonSerializerOptions options)
			{
				writer.WriteStringValue(value.ToString());
			}
		}
	}
}

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

namespace SeltaVel.Core.Help
{
	/// <summary>String helpers: rich-text colouring, cleaning, number formatting and parsing.</summary>
	public static class Strings
	{
		private const string Cyan = "#00ffff";
		private const string LightBlue = "#5fa8ff";
		private const string Red = "#ff4040";

		/// <summary>Characters never allowed in a saved name, whatever the system.</summary>
		private static readonly char[] _unsafeCharacters = { '<', '>', ':', '"', '/', '\\', '|', '?', '*' };

		/// <summary>
		/// Lazy matching, so "&lt;&lt;a&gt;&gt; and &lt;&lt;b&gt;&gt;" gives two spans, not one.
		/// Singleline lets a span cross line breaks.
		/// </summary>
		private static readonly Regex _doubleAngled = new Regex("<<(.*?)>>", RegexOptions.Singleline);
		private static readonly Regex _doubleSquare = new Regex(@"\[\[(.*?)\]\]", RegexOptions.Singleline);

		/// <summary>The text wrapped in a rich-text colour tag, e.g. "&lt;color=#ff0000&gt;text&lt;/color&gt;".</summary>
		public static string ColorThisString(this string text, Color color)
		{
			// Alpha is ignored. Color.red gives "<color=#ff0000>".
			return $"<color=#{ToHex(color.r)}{ToHex(color.g)}{ToHex(color.b)}>{text}</color>";
		}

		/// <summary>Colours &lt;&lt;text&gt;&gt; cyan and [[text]] red (the markers are removed).</summary>
		public static string ColorStringCyanRed(string text)
		{
			return ColorMarkers(text, Cyan, Red);
		}

		/// <summary>Colours &lt;&lt;text&gt;&gt; light blue and [[text]] red (the markers are removed).</summary>
		public static string ColorStringBlueRed(string text)
		{
			return ColorMarkers(text, LightBlue, Red);
		}

		/// <summary>The text without characters that cannot be in a file name, and without control characters.</summary>
		public static string CleanString(string text)
		{
			if (string.IsNullOrEmpty(text))
			{
				return "";
			}
			StringBuilder sb = new StringBuilder(text.Length);
			foreach (char c in text)
			{
				if (!char.IsControl(c) && Array.IndexOf(_unsafeCharacters, c) < 0)
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		/// <summary>As CleanString, and without full stops, so the text can be a file name without an extension.</summary>
		public static string CleanStringFilenameNoFullStop(string text)
		{
			// Removes every full stop, e.g. "v1.2" becomes "v12".
			return CleanString(text).Replace(".", "");
		}

		/// <summary>A large number in thousands (k), millions (M) or billions (B), e.g. 1.5M.</summary>
		public static string ToLargeReadable(this float value)
		{
			// Abs gives negatives the same suffix: -1500 gives "-1.5k". Rounding can reach the
			// next unit: 999950 gives "1000k".
			var abs = System.Math.Abs(value);
			if (abs >= 1e9f)
				return (value / 1e9f).ToString("0.#", CultureInfo.InvariantCulture) + "B";
			if (abs >= 1e6f)
				return (value / 1e6f).ToString("0.#", CultureInfo.InvariantCulture) + "M";
			if (abs >= 1e3f)
				return (value / 1e3f).ToString("0.#", CultureInfo.InvariantCulture) + "k";
			return value.ToString("0.##", CultureInfo.InvariantCulture);
		}

		/// <summary>The text cut to at most this many characters.</summary>
		public static string ShortenString(this string text, int maxLength)
		{
			// Null stays null, and a negative maxLength returns the text unchanged.
			if (text == null || maxLength < 0 || text.Length <= maxLength)
			{
				return text;
			}
			return text.Substring(0, maxLength);
		}

		/// <summary>The items as text, separated by ", ".</summary>
		public static string CommaSeparate<T>(this List<T> items, Func<T, string> toText)
		{
			if (items == null)
			{
				return "";
			}
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < items.Count; i++)
			{
				if (i > 0)
				{
					sb.Append(", ");
				}
				sb.Append(toText(items[i]));
			}
			return sb.ToString();
		}

		/// <summary>The value with exactly this many decimals (invariant culture, e.g. "2.50").</summary>
		public static string GetStringWithPrecision(this float value, int decimalPlaces)
		{
			// Negative counts are treated as 0.
			if (decimalPlaces < 0)
			{
				decimalPlaces = 0;
			}
			return value.ToString("F" + decimalPlaces, CultureInfo.InvariantCulture);
		}

		/// <summary>The text with line breaks put between words so no line is longer than this (a longer word stays whole).</summary>
		public static string SplitTextOverLines(string text, int maxCharactersPerLine)
		{
			if (string.IsNullOrEmpty(text) || maxCharactersPerLine <= 0)
			{
				return text ?? "";
			}
			StringBuilder sb = new StringBuilder(text.Length + 8);
			int lineLength = 0;
			// Splits on single spaces only. E.g. "aa bb cc" with a limit of 5 gives "aa bb\ncc". A
			// word longer than the limit gets its own line.
			foreach (string word in text.Split(' '))
			{
				if (lineLength > 0 && lineLength + 1 + word.Length > maxCharactersPerLine)
				{
					sb.Append('\n');
					lineLength = 0;
				}
				else if (lineLength > 0 || sb.Length > 0)
				{
					sb.Append(' ');
					lineLength++;
				}
				sb.Append(word);
				lineLength += word.Length;
			}
			return sb.ToString();
		}

		/// <summary>Reads a number typed by the player (a full stop or comma as the decimal mark; "inf" and "-inf" when allowed).</summary>
		public static StringToNumConversion StringToNumber(this string text, bool allowInfinity)
		{
			if (string.IsNullOrWhiteSpace(text))
			{
				return new StringToNumConversion(false, 0f);
			}
			string trimmed = text.Trim();
			string lower = trimmed.ToLowerInvariant();

			// When infinity is not allowed, these words fail with Success false and 0.
			if (lower == "inf" || lower == "infinity" || lower == "+inf" || lower == "∞")
			{
				return new StringToNumConversion(allowInfinity, allowInfinity ? float.PositiveInfinity : 0f);
			}
			if (lower == "-inf" || lower == "-infinity" || lower == "-∞")
			{
				return new StringToNumConversion(allowInfinity, allowInfinity ? float.NegativeInfinity : 0f);
			}

			// A comma is the decimal mark only when there is no full stop: "1,5" gives 1.5 and
			// "1,000" gives 1. "1,000.5" fails, since NumberStyles.Float accepts no group
			// separators.
			string normalised = trimmed.IndexOf('.') < 0 ? trimmed.Replace(',', '.') : trimmed;
			// NaN and infinite results are rejected; infinity can be entered only through the
			// words above.
			if (float.TryParse(normalised, NumberStyles.Float, CultureInfo.InvariantCulture, out float number)
				&& !float.IsNaN(number) && !float.IsInfinity(number))
			{
				return new StringToNumConversion(true, number);
			}
			return new StringToNumConversion(false, 0f);
		}

		private static string ColorMarkers(string text, string firstColor, string secondColor)
		{
			if (string.IsNullOrEmpty(text))
			{
				return text ?? "";
			}
			// $1 keeps the inner text. Angled markers are replaced first, so "<<a [[b]]>>" puts
			// the red tag inside the cyan one.
			string result = _doubleAngled.Replace(text, $"<color={firstColor}>$1</color>");
			return _doubleSquare.Replace(result, $"<color={secondColor}>$1</color>");
		}

		private static string ToHex(float channel)
		{
			// Maps the 0-1 channel to 0-255 and clamps values outside that range. Math.Round
			// rounds halves to even, so 0.5 × 255 = 127.5 gives 128.
			int value = (int)Math.Round(channel * 255f);
			value = value < 0 ? 0 : value > 255 ? 255 : value;
			return value.ToString("x2");
		}

		/// <summary>The outcome of reading a number from text.</summary>
		public class StringToNumConversion
		{
			public bool Success { get; }

			public float Number { get; }

			public StringToNumConversion(bool success, float number)
			{
				Success = success;
				Number = number;
			}

			/// <summary>The number kept between min and max.</summary>
			public float ClampAndReturn(float min, float max)
			{
				return Number.Clamp(min, max);
			}

			/// <summary>The number, or 0 when the text was not a number.</summary>
			public float ReturnIfSuccess()
			{
				return Success ? Number : 0f;
			}
		}
	}
}

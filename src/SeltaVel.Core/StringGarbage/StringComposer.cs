using System;
using System.Collections.Generic;

namespace SeltaVel.Core.StringGarbage
{
	/// <summary>Helpers shared by the string composers.</summary>
	internal static class StringComposing
	{
		/// <summary>The format with the value put in at {0}, or the value appended when the format has no {0}.</summary>
		public static string Compose<T>(string format, T value)
		{
			format = format ?? "";
			if (format.Contains("{0"))
			{
				try
				{
					return string.Format(format, value);
				}
				catch (FormatException)
				{
					return format + value;
				}
			}
			return format + value;
		}
	}

	/// <summary>Puts values into one fixed format, making a new string only when the value changes.</summary>
	public class StringComposerSingle<T>
	{
		private readonly string _format;

		private bool _hasLast;

		private T _lastValue;

		private string _lastResult;

		public StringComposerSingle(string format)
		{
			_format = format;
		}

		public string Make(T value)
		{
			if (!_hasLast || !EqualityComparer<T>.Default.Equals(value, _lastValue))
			{
				_lastValue = value;
				_lastResult = StringComposing.Compose(_format, value);
				_hasLast = true;
			}
			return _lastResult;
		}
	}

	/// <summary>Puts values into formats, keeping the last result for each format so a string is only made when its value changes.</summary>
	public class StringComposerMultiple<T>
	{
		private const int MaximumFormats = 512;

		private readonly Dictionary<string, KeyValuePair<T, string>> _lastByFormat = new Dictionary<string, KeyValuePair<T, string>>();

		public string Make(string format, T value)
		{
			string key = format ?? "";
			if (_lastByFormat.TryGetValue(key, out KeyValuePair<T, string> last) && EqualityComparer<T>.Default.Equals(last.Key, value))
			{
				return last.Value;
			}
			if (_lastByFormat.Count >= MaximumFormats)
			{
				_lastByFormat.Clear();
			}
			string result = StringComposing.Compose(key, value);
			_lastByFormat[key] = new KeyValuePair<T, string>(value, result);
			return result;
		}
	}
}

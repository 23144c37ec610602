using System;
using System.Globalization;
using System.IO;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.RegularExpressions;

namespace SeltaVel.Core.Logger.Consumers
{
	/// <summary>One entry of a written log.</summary>
	public class ReadLog
	{
		public LogPriority Priority { get; set; }

		public string Message { get; set; } = "";

		public LogOptions Options { get; set; }

		public string StackTrace { get; set; } = "";

		public string ErrorMessage { get; set; } = "";
	}

	/// <summary>
	/// The written log's form: a file named "Log_yyyy-MM-dd_HH-mm-ss_vVERSION.txt" (its start time and the game's version)
	/// holding one entry a line as JSON, priority and options by name.
	/// </summary>
	public static class WrittenLogHelper
	{
		private const string TimeFormat = "yyyy-MM-dd_HH-mm-ss";

		/// <summary>
		/// The version part holds two to four dot-separated numbers, the forms Version.Parse
		/// accepts.
		/// </summary>
		private static readonly Regex _fileNamePattern = new Regex(@"^Log_(\d{4}-\d\d-\d\d_\d\d-\d\d-\d\d)_v(\d+(\.\d+){1,3})\.txt$");

		/// <summary>
		/// Enums are written by name rather than number, and relaxed escaping leaves non-ASCII text
		/// readable in the file.
		/// </summary>
		internal static readonly JsonSerializerOptions JsonOptions = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping, Converters = { new JsonStringEnumConverter() } };

		/// <summary>Makes the log file for a session started at this time (an empty file, or the one already there).</summary>
		public static FileInfo StartFile(DirectoryInfo folder, DateTime time, Version version)
		{
			var file = new FileInfo(Path.Combine(folder.FullName, "Log_" + time.ToString(TimeFormat, CultureInfo.InvariantCulture) + "_v" + version + ".txt"));
			// Appending empty text creates the file when absent and leaves an existing one
			// unchanged.
			File.AppendAllText(file.FullName, "");
			return file;
		}

		public static void Append(FileInfo file, ReadLog log)
		{
			// The serializer writes one line unless indenting is set, so each entry stays on its
			// own line.
			File.AppendAllText(file.FullName, JsonSerializer.Serialize(log, JsonOptions) + "\n");
		}

		/// <summary>True and the time and version if the name is that of a written log.</summary>
		public static bool GetInfoFromFilename(string fileName, ref DateTime time, ref Version version)
		{
			Match match = _fileNamePattern.Match(fileName);
			// A matching name holding an impossible date still returns false, leaving time and
			// version as they were.
			if (!match.Success || !DateTime.TryParseExact(match.Groups[1].Value, TimeFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime parsed))
				return false;
			time = parsed;
			version = Version.Parse(match.Groups[2].Value);
			return true;
		}
	}
}

using System;
using System.Diagnostics;
using System.IO;
using SeltaVel.Core.Constants;
using SeltaVel.Core.Logger.Consumers;
using Debug = UnityEngine.Debug;

namespace SeltaVel.Core.Logger
{
	[Flags]
	public enum LogOptions
	{
		None = 0,
		OnlyInDeveloperLog = 1,
		ToScreen = 2,
		_AlertDevInGame = 4
	}

	/// <summary>
	/// The game's log: entries meant only for the developer log stay out of the player's console. Every entry is also
	/// written to the session's log file (CurrentLogFile, in Get.PermanentPaths.CopiedLogsDir()) until the writing is paused.
	/// </summary>
	public static class AdvLogger
	{
		private static bool _writingPaused;

		/// <summary>This session's log file, named by its start time and the game's version.</summary>
		public static FileInfo CurrentLogFile { get; } = WrittenLogHelper.StartFile(Get.PermanentPaths.CopiedLogsDir(), DateTime.Now, Get.Game.Version);

		public static void LogInfo(string message, LogOptions options)
		{
			if ((options & LogOptions.OnlyInDeveloperLog) == 0)
				Debug.Log(message);
			Write(LogPriority.Info, message, options, "", "");
		}

		public static void LogWarning(string message)
		{
			Debug.LogWarning(message);
			Write(LogPriority.Concern, message, LogOptions.None, "", "");
		}

		public static void LogEvent(string message)
		{
			Debug.Log(message);
			Write(LogPriority.Trivial, message, LogOptions.None, "", "");
		}

		public static void LogError(this string message, LogOptions options = LogOptions.None)
		{
			Debug.LogError(message);
			Write(LogPriority.Error, message, options, new StackTrace(1, true).ToString(), "");
		}

		public static void LogException(string message, Exception exception, LogOptions options)
		{
			Debug.LogError(message + ": " + exception.Message);
			Write(LogPriority.Exception, message, options, exception.StackTrace ?? "", exception.GetType().Name + ": " + exception.Message);
		}

		/// <summary>Stops writing entries to the log file (they still reach the console), so the file can be copied whole.</summary>
		public static void PauseWrittenLogWriting()
		{
			_writingPaused = true;
		}

		private static void Write(LogPriority priority, string message, LogOptions options, string stackTrace, string errorMessage)
		{
			if (!_writingPaused)
				WrittenLogHelper.Append(CurrentLogFile, new ReadLog { Priority = priority, Message = message, Options = options, StackTrace = stackTrace, ErrorMessage = errorMessage });
		}
	}
}

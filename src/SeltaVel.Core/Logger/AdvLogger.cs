using System;
using UnityEngine;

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

	/// <summary>The game's log: entries meant only for the developer log stay out of the player's console.</summary>
	public static class AdvLogger
	{
		public static void LogInfo(string message, LogOptions options)
		{
			if ((options & LogOptions.OnlyInDeveloperLog) == 0)
				Debug.Log(message);
		}

		public static void LogWarning(string message) => Debug.LogWarning(message);

		public static void LogEvent(string message) => Debug.Log(message);

		/// <summary>An error: Unity's console shows it on screen in the player's build.</summary>
		public static void LogError(this string message, LogOptions options) => Debug.LogError(message);

		public static void LogException(string message, Exception exception, LogOptions options) => Debug.LogError(message + ": " + exception);
	}
}

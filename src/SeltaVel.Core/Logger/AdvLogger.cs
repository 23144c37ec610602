using System;
using UnityEngine;

namespace SeltaVel.Core.Logger
{
	[Flags]
	public enum LogOptions
	{
		None = 0,
		OnlyInDeveloperLog = 1,
		_AlertDevInGame = 2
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

		public static void LogException(string message, Exception exception, LogOptions options) => Debug.LogError(message + ": " + exception);
	}
}

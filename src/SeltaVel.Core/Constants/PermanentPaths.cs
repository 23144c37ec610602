using System;
using System.IO;
using UnityEngine;

namespace SeltaVel.Core.Constants
{
	/// <summary>The game's own folders, which outlive a session: under SELTAVEL_PERMANENT_DIR if set, else under Unity's persistent data path.</summary>
	public class PermanentPaths
	{
		public const string FolderVariable = "SELTAVEL_PERMANENT_DIR";

		/// <summary>The logs the game writes, one file a session.</summary>
		public DirectoryInfo CopiedLogsDir() => Folder("Logs");

		/// <summary>Where the player puts music files (named with hashtags) for the game to play.</summary>
		public DirectoryInfo PlayerSoundDir() => Folder("Player Sounds");

		/// <summary>Data the game streams in and out, such as the integration-test results.</summary>
		public DirectoryInfo StreamingDir() => Folder("Streaming");

		private static DirectoryInfo Folder(string name)
		{
			string root = Environment.GetEnvironmentVariable(FolderVariable);
			if (string.IsNullOrEmpty(root))
			{
				root = Application.persistentDataPath;
			}
			return Directory.CreateDirectory(Path.Combine(root, name));
		}
	}

	/// <summary>The running game's version.</summary>
	public class GameInfo
	{
		public Version Version => typeof(GameInfo).Assembly.GetName().Version;

		public object GetAsVersionObject() => Version;
	}
}

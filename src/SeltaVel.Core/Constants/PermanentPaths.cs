using System.IO;
using UnityEngine;

namespace SeltaVel.Core.Constants
{
	/// <summary>The folders the game keeps the player's own files in.</summary>
	public class PermanentPaths
	{
		/// <summary>Where the player puts music files (named with hashtags) for the game to play.</summary>
		public DirectoryInfo PlayerSoundDir()
		{
			return new DirectoryInfo(Path.Combine(Application.persistentDataPath, "Player", "Sounds"));
		}
	}
}

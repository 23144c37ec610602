using System.IO;
using SeltaVel.PlayerProfiles;
using UnityEngine;

namespace SeltaVel.Core.Constants
{
	/// <summary>The folders of the player's current profile (under ProfileManager's profile folder), made when asked for.</summary>
	public class ProfilePaths
	{
		public DirectoryInfo ConstructAutosavesDir()
		{
			return Directory.CreateDirectory(Path.Combine(ProfileManager.Instance.GetProfileFolder(), "Autosaves"));
		}
	}

	/// <summary>The folders shared by every profile (under Unity's persistent data path), made when asked for.</summary>
	public class PermanentPaths
	{
		public DirectoryInfo PlayerSoundDir()
		{
			return Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Player Sounds"));
		}
	}
}

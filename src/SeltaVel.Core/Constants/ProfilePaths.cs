using System.IO;
using SeltaVel.PlayerProfiles;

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
}

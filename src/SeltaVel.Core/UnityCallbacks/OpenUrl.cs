using UnityEngine;

namespace SeltaVel.Core.UnityCallbacks
{
	/// <summary>Opens a web or mail address in the player's browser or mail program, through Unity.</summary>
	public static class OpenUrl
	{
		public static void Open(string url)
		{
			Application.OpenURL(url);
		}
	}
}

using System.Collections.Generic;

namespace SeltaVel.PlayerProfiles
{
	/// <summary>The player's build mode options: build speed, key or mouse based building, and the key prompts the player dismissed.</summary>
	public class MBuild_Ftd : ProfileModule
	{
		public float HoldToBuildSpeed = 2f;

		public bool SimpleBuildMode;

		public bool FreezeDisablePumps;

		public bool DisplayMarkerPosition;

		public enumBuildMarkerControlMode BuildMarkerControlMode = enumBuildMarkerControlMode.Region;

		public enumBuildMouseButtons BuildMouseButtons = enumBuildMouseButtons.Standard;

		/// <summary>The build mode key prompts the player dismissed with a right click.</summary>
		public List<string> HiddenKeyPrompts = new List<string>();

		/// <summary>Shows every dismissed key prompt again.</summary>
		public void EnableAll()
		{
			HiddenKeyPrompts.Clear();
		}
	}

	/// <summary>How the build marker moves with the keys: relative to the camera, or up and down relative to the vehicle.</summary>
	public enum enumBuildMarkerControlMode
	{
		Region,
		RelativeToModelKeepInPlaneOfRotation
	}

	public enum enumBuildMouseButtons
	{
		Standard,
		LeftBuildRightRemove
	}
}

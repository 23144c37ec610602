/*
 * Holds camera speeds, mouse sensitivity and field of view as public fields, which ProfileManager
 * saves to MViewAndControl.json.
 */
namespace SeltaVel.PlayerProfiles
{
	/// <summary>The player's camera and mouse options.</summary>
	public class MViewAndControl : ProfileModule
	{
		public float ExternalCameraSpeed = 1f;

		public float BoostCameraSpeed = 8f;

		public float MouseSpeedX = 0.2f;

		public float MouseSpeedY = 0.2f;

		public bool InvertMouseY;

		public bool TopDownViewLocked;

		public float Fov = 65f;
	}
}

/*
 * Static holders of the shared game state: two flags set from outside, and one instance each of
 * the input, camera, path and version objects. These instances are created with the class and
 * never replaced.
 */
namespace SeltaVel.Core.Constants
{
	/// <summary>The game's global state that the interface asks about.</summary>
	public static class Get
	{
		public static bool IsUnitTesting { get; set; }

		public static bool IsInGame { get; set; }

		public static UserInput UserInput { get; } = new UserInput();

		public static CamData CamData { get; } = new CamData();

		public static ProfilePaths ProfilePaths { get; } = new ProfilePaths();

		public static PermanentPaths PermanentPaths { get; } = new PermanentPaths();

		public static GameInfo Game { get; } = new GameInfo();
	}

	public class UserInput
	{
		public int PrimaryFontSize { get; set; } = 14;

		public bool UiDisplayerActive { get; private set; }

		/// <summary>
		/// The only way to change UiDisplayerActive, whose setter is private.
		/// </summary>
		public void SetUiDisplayerState(bool active) => UiDisplayerActive = active;
	}
}

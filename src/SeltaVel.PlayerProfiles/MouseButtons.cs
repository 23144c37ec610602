namespace SeltaVel.PlayerProfiles
{
	/// <summary>Mouse buttons numbered as Unity's Event.button gives them.</summary>
	public enum MouseButtons
	{
		Left = 0,
		Right = 1
	}
}

namespace SeltaVel.PlayerProfiles
{
	/// <summary>The player's own game constants: the final stage of the constants the game runs with.</summary>
	public class MGameConfig : ProfileModule
	{
		public GameConstantsConfiguration Options = new GameConstantsConfiguration();
	}
}

namespace SeltaVel.PlayerProfiles
{
	/// <summary>The player's FtD display options: water and explosion effects, resource views, loot beams, trails and block-by-block building.</summary>
	public class MGraphicOptions_Ftd : ProfileModule
	{
		public bool DisableWaterRemovalEffect;

		public bool SlowMoExplode = true;

		public bool ViewSpecialResourceView = true;

		public bool ShowResourcesBarsForEnemies;

		public bool AllowShoulderCam;

		public bool HideFogOfWar;

		public LootBeamMode LootBeamDisplayMode = LootBeamMode.Normal;

		public float MissileTrailLengthFactor = 1f;

		public int BlocksPerFrameInSlowBuild = 4;
	}

	/// <summary>When salvageable materials are marked with a loot beam.</summary>
	public enum LootBeamMode
	{
		Off,
		Normal,
		On
	}
}

namespace SeltaVel.PlayerProfiles
{
	/// <summary>The player's sound options: volumes (0 to 1), the speed of sound and the songs added by hashtag.</summary>
	public class MAudio : ProfileModule
	{
		public float MusicVolume = 0.5f;

		public float SoundVolume = 1f;

		public float RepetativeNoiseReduction = 0.5f;

		public bool EnableSpeedOfSoundDelays = true;

		public string SongHashTags = "";
	}
}

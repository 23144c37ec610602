namespace SeltaVel.PlayerProfiles
{
	/// <summary>The player's environment options in creative modes: fixed time (hours) and weather (0 good to 1 stormy), waves, seagulls.</summary>
	public class MEnvironmentOptions : ProfileModule
	{
		public bool IsTimeFixed;

		public bool IsWeatherFixed;

		public float FixedTime = 12f;

		public float FixedWeather;

		public float WaveFactor = 1f;

		public int Seagulls = 12;
	}
}

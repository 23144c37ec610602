namespace SeltaVel.PlayerProfiles
{
	/// <summary>The player's performance options: level of detail, effects and the frame rates that trigger degraded mode.</summary>
	public class MPerformance : ProfileModule
	{
		/// <summary>The number of particle managers that emitted in this frame (counted by the game, not saved).</summary>
		public static int NbParticlesManagerThisFrame;

		public float LowLodDistance = 500f;

		public float TrailLengthFactor = 1f;

		public float ParticleFactor = 1f;

		/// <summary>Above this many active emitters particles are reduced; 100 means no regulation.</summary>
		public int ParticleEmittersNumber = 100;

		public float DegradedEnterFPS = 20f;

		public float DesiredMinimumFPS = 40f;
	}
}

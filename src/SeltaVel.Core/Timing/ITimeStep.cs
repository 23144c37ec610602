/*
 * Carries the seconds one update covers, fixed when a TimeStep is constructed.
 */
namespace SeltaVel.Core.Timing
{
	/// <summary>The time one update covers.</summary>
	public interface ITimeStep
	{
		float DeltaTime { get; }
	}

	public class TimeStep : ITimeStep
	{
		public TimeStep(float deltaTime)
		{
			DeltaTime = deltaTime;
		}

		public float DeltaTime { get; }
	}
}

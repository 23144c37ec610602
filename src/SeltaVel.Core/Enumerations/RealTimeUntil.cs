using UnityEngine;

namespace SeltaVel.Core.Enumerations
{
	/// <summary>A moment a number of real seconds ahead.</summary>
	public class RealTimeUntil
	{
		private float _until;

		public void Now(float duration) => _until = Time.realtimeSinceStartup + duration;

		public float TimeUntil => _until - Time.realtimeSinceStartup;

		public bool Happened => TimeUntil <= 0;
	}
}

namespace SeltaVel.Core.Enumerations
{
	/// <summary>The kinds of critical hit reported to the player.</summary>
	public enum CriticalType
	{
		NonPenetration,
		BracingApsAccuracy,
		BracingCramAccuracy,
		BracingLamAccuracy,
		MajorHit,
		BlowOutHit
	}
}

namespace SeltaVel.Core.Serialisation.Parameters.Prototypes
{
	/// <summary>Which end of a value's range means "no limit"; Clamp keeps the value inside both ends.</summary>
	public enum NoLimitMode
	{
		None,
		Max,
		Min,
		Clamp
	}
}

namespace SeltaVel.Core.Serialisation.Parameters.Prototypes
{
	/// <summary>Which end of a value's range means "no limit".</summary>
	public enum NoLimitMode
	{
		None,
		Max,
		Min
	}
}

namespace SeltaVel.Core.Enumerations
{
	/// <summary>What a blueprint is used for by its faction.</summary>
	public enum enumBlueprintUsage
	{
		none,
		attack,
		defend,
		support,
		supply,
		gathering
	}
}

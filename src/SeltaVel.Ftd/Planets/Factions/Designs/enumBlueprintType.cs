namespace SeltaVel.Ftd.Planets.Factions.Designs
{
	/// <summary>What kind of vehicle or structure a blueprint is.</summary>
	public enum enumBlueprintType
	{
		ship,
		submarine,
		plane,
		helicopter,
		balloon,
		spaceship,
		tank,
		building,
		installation,
		thruster,
		target,
		experiment
	}
}

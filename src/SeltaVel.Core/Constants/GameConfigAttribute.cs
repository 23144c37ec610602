/*
 * Defines the tunable game constants. Each subclass fixes a name, description, range, step and
 * default. The base class holds one stage's value, clamped to that range, together with the flags
 * that decide whether later stages may override it. ConfigurableConstantsNow resets a merged
 * attribute to its default and then copies in the values of the stages that are allowed to change
 * it.
 */
using UnityEngine;

namespace SeltaVel.Core.Constants
{
	/// <summary>A game constant that a stage may set: its range, its default and the stage's choices about it.</summary>
	public abstract class GameConfigAttribute
	{
		/// <summary>
		/// The backing field starts at 0 and is not clamped until Value is first set. Before
		/// ResetToDefault, an attribute can therefore read 0 even where 0 lies below its minimum,
		/// as for material storage.
		/// </summary>
		private float _value;

		public abstract string Name { get; }

		public abstract string Description { get; }

		public abstract float MinimumValue { get; }

		public abstract float MaximumValue { get; }

		/// <summary>
		/// The base class does not round Value to this step; a value of 0.43 stays 0.43.
		/// </summary>
		public abstract float Increment { get; }

		/// <summary>The default value.</summary>
		public abstract float StartingValue { get; }

		/// <summary>The value this stage sets, kept within the range.</summary>
		public float Value
		{
			get => _value;
			// The range is read from the subclass on every set: setting air drag to 7 stores 5,
			// and setting it to 0 stores 0.1.
			set => _value = Mathf.Clamp(value, MinimumValue, MaximumValue);
		}

		/// <summary>Whether this stage (after the first) overrides the value of the stages before it.</summary>
		public bool Modified;

		/// <summary>Set by the first stage: whether the later stages may change the value.</summary>
		public bool AllowModification = true;

		/// <summary>Set by the middle stage: whether the final stage is kept from changing the value.</summary>
		public bool BlockModification;

		/// <summary>
		/// Goes through the Value setter, so the default is clamped too; each shown default lies
		/// inside its range.
		/// </summary>
		public void ResetToDefault()
		{
			Value = StartingValue;
		}
	}

	public class AirDragFactorAttribute : GameConfigAttribute
	{
		public override string Name => "Air drag factor";
		public override string Description => "Multiplies the drag that air puts on vehicles";
		public override float MinimumValue => 0.1f;
		public override float MaximumValue => 5f;
		public override float Increment => 0.05f;
		public override float StartingValue => 0.4f;
	}

	public class WaterDragFactorAttribute : GameConfigAttribute
	{
		public override string Name => "Water drag factor";
		public override string Description => "Multiplies the drag that water puts on vehicles";
		public override float MinimumValue => 0.1f;
		public override float MaximumValue => 5f;
		public override float Increment => 0.05f;
		public override float StartingValue => 0.4f;
	}

	public class MassFactorAttribute : GameConfigAttribute
	{
		public override string Name => "Mass factor";
		public override string Description => "Multiplies the mass of every block";
		public override float MinimumValue => 0.1f;
		public override float MaximumValue => 5f;
		public override float Increment => 0.05f;
		public override float StartingValue => 1f;
	}

	/// <summary>
	/// Its default of 1.25 is the only factor default above 1, while air and water drag start at
	/// 0.4.
	/// </summary>
	public class BuoyancyFactorAttribute : GameConfigAttribute
	{
		public override string Name => "Buoyancy factor";
		public override string Description => "Multiplies the buoyancy of blocks under water";
		public override float MinimumValue => 0.1f;
		public override float MaximumValue => 5f;
		public override float Increment => 0.05f;
		public override float StartingValue => 1.25f;
	}

	/// <summary>
	/// Propulsion and damage allow up to 10, twice the ceiling of 5 on the other multiplying
	/// factors.
	/// </summary>
	public class PropulsionForceFactorAttribute : GameConfigAttribute
	{
		public override string Name => "Propulsion force factor";
		public override string Description => "Multiplies the force of propellers, jets and thrusters";
		public override float MinimumValue => 0.1f;
		public override float MaximumValue => 10f;
		public override float Increment => 0.05f;
		public override float StartingValue => 0.6f;
	}

	/// <summary>
	/// Counted in materials rather than as a factor, so its range and step are on a far larger
	/// scale than the others.
	/// </summary>
	public class RawResourceStoragePerVolumeAttribute : GameConfigAttribute
	{
		public override string Name => "Material storage per volume";
		public override string Description => "The materials a storage block holds per unit of volume";
		public override float MinimumValue => 100f;
		public override float MaximumValue => 2000f;
		public override float Increment => 10f;
		public override float StartingValue => 500f;
	}

	public class DamageFactorAttribute : GameConfigAttribute
	{
		public override string Name => "Damage factor";
		public override string Description => "Multiplies the damage of every weapon";
		public override float MinimumValue => 0.1f;
		public override float MaximumValue => 10f;
		public override float Increment => 0.05f;
		public override float StartingValue => 1f;
	}

	/// <summary>
	/// Unlike the other constants here, its range reaches 0, running up to 1 in steps of 0.01.
	/// </summary>
	public class AutomaticDetectionAccuracyAttribute : GameConfigAttribute
	{
		public override string Name => "Automatic detection accuracy";
		public override string Description => "How accurately vehicles detect each other without detection blocks";
		public override float MinimumValue => 0f;
		public override float MaximumValue => 1f;
		public override float Increment => 0.01f;
		public override float StartingValue => 0.1f;
	}

	public class ApsSpeedFactorAttribute : GameConfigAttribute
	{
		public override string Name => "APS speed factor";
		public override string Description => "Multiplies the speed of advanced cannon shells";
		public override float MinimumValue => 0.1f;
		public override float MaximumValue => 5f;
		public override float Increment => 0.05f;
		public override float StartingValue => 1f;
	}

	public class MissileThrustFactorAttribute : GameConfigAttribute
	{
		public override string Name => "Missile thrust factor";
		public override string Description => "Multiplies the thrust of missiles";
		public override float MinimumValue => 0.1f;
		public override float MaximumValue => 5f;
		public override float Increment => 0.05f;
		public override float StartingValue => 1f;
	}

	public class CramSpeedFactorAttribute : GameConfigAttribute
	{
		public override string Name => "CRAM speed factor";
		public override string Description => "Multiplies the speed of CRAM shells";
		public override float MinimumValue => 0.1f;
		public override float MaximumValue => 5f;
		public override float Increment => 0.05f;
		public override float StartingValue => 1f;
	}
}

/*
 * Holds one on/off switch per vehicle reading. ProfileManager keeps these public fields in
 * MVehicleInfo.json, since its JSON options include fields. All start true except PrimaryDrive,
 * SecondaryDrive and TertiaryDrive, which start false.
 */
namespace SeltaVel.PlayerProfiles
{
	/// <summary>Which readings of the vehicle the player operates are shown.</summary>
	public class MVehicleInfo : ProfileModule
	{
		public bool RollPitchYaw = true;

		public bool Heading = true;

		public bool Altimeter = true;

		public bool MainPropDrive = true;

		public bool SecondPropDrive = true;

		public bool ThirdPropDrive = true;

		public bool PrimaryDrive;

		public bool SecondaryDrive;

		public bool TertiaryDrive;

		public bool Speed = true;

		public bool VerticalSpeed = true;

		public bool Power = true;

		public bool Fuel = true;

		public bool Ammo = true;

		public bool Resource = true;

		public bool Drag = true;
	}
}

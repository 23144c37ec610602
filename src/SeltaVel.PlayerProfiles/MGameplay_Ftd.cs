namespace SeltaVel.PlayerProfiles
{
	/// <summary>The player's FtD gameplay options: weapon slots, modding, saving, the avatar in the designer and projectile limits (500 to 5000).</summary>
	public class MGameplay_Ftd : ProfileModule
	{
		public WeaponSlotOptions WeaponSlotOption = WeaponSlotOptions.OriginalFourSlots;

		public bool AllowBuiltInModification;

		public bool SaveReadableJson;

		public AvatarMortalityOptions AvatarMortalityOption = AvatarMortalityOptions.Mortal;

		public int FragmentionLimit = 500;

		public int ApsLimit = 500;

		public int CramLimit = 500;

		public int GenericLimit = 500;
	}

	public enum WeaponSlotOptions
	{
		FiveSlots,
		OriginalFourSlots
	}

	/// <summary>What damage does to the avatar in the vehicle designer.</summary>
	public enum AvatarMortalityOptions
	{
		Mortal,
		CantDie,
		NoDamage
	}
}

using System;
using System.Collections.Generic;
using SeltaVel.PlayerProfiles;

namespace SeltaVel.Core.Constants
{
	/// <summary>
	/// The game constants in force: the first stage's values (a planet's), changed by the middle stage (a campaign's)
	/// and then by the final stage (the player's profile) where they override them and the stages before allow it.
	/// </summary>
	public class ConfigurableConstantsNow
	{
		public static ConfigurableConstantsNow Instance { get; } = new ConfigurableConstantsNow();

		/// <summary>The first stage's constants, set by the game (for example from the planet); null if none.</summary>
		public GameConstantsConfiguration Initial;

		/// <summary>The middle stage's constants, set by the game (for example from the campaign); null if none.</summary>
		public GameConstantsConfiguration Middle;

		/// <summary>The final stage: the player's own constants.</summary>
		public GameConstantsConfiguration Final => ProfileManager.Instance.GetModule<MGameConfig>().Options;

		/// <summary>The constants in force, kept up to date by RecalculateTheFinalSetOfAttributes.</summary>
		public GameConstantsConfiguration FinalConstants { get; } = new GameConstantsConfiguration();

		public void RecalculateTheFinalSetOfAttributes()
		{
			var types = new List<Type>();
			foreach (GameConstantsConfiguration stage in new[] { Initial, Middle, Final })
			{
				if (stage == null)
				{
					continue;
				}
				foreach (KeyValuePair<Type, GameConfigAttribute> pair in stage.AttributeDictionary.KeyValuePairs)
				{
					if (!types.Contains(pair.Key))
					{
						types.Add(pair.Key);
					}
				}
			}

			foreach (Type type in types)
			{
				GameConfigAttribute result = FinalConstants.AttributeDictionary.GetOrAdd(type);
				result.ResetToDefault();
				bool allowed = true;
				GameConfigAttribute initial = Initial?.AttributeDictionary.GetBase(type);
				if (initial != null)
				{
					result.Value = initial.Value;
					allowed = initial.AllowModification;
				}
				GameConfigAttribute middle = Middle?.AttributeDictionary.GetBase(type);
				if (middle != null)
				{
					if (allowed && middle.Modified)
					{
						result.Value = middle.Value;
					}
					allowed &= !middle.BlockModification;
				}
				GameConfigAttribute final = Final.AttributeDictionary.GetBase(type);
				if (final != null && allowed && final.Modified)
				{
					result.Value = final.Value;
				}
			}
		}
	}
}

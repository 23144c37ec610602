/*
 * Supplies the localised help texts for the music selection screen. Each read-only property looks
 * up one key in a single localisation file and passes an English default text with it. That file
 * is loaded once by the static constructor and shared by every property. The hashtag description
 * also inserts the player sound folder into its text.
 */
using SeltaVel.Core.Constants;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;

namespace SeltaVel.Effects.MusicManagers
{
	public static class MusicHashTagHelp
	{
		/// <summary>
		/// C# runs this before the first access to any static member, so _locFile is already set
		/// when a getter first reads it.
		/// </summary>
		static MusicHashTagHelp()
		{
			_locFile = Loc.GetFile("UI_MusicHashTagHelp");
		}

		public static string ForceSongUsage
		{
			get
			{
				return _locFile.Get("String_ForceExitsFogOfWar", "Design songs are added to the selection when the force exits fog of war and becomes visible to the player. They are also used as fallbacks if the vehicle itself does not define music.", true);
			}
		}

		public static string HashTagFieldDescription
		{
			get
			{
				// The {0} placeholder receives the player sound directory path. The path is
				// resolved again on every read, not cached.
				return _locFile.Format("String_ManySongs", "FTD has many songs, and groups of songs, you can select. Try\n#dwg to play music of the deep water guard\n#dwg1 to play track one of the deep water guard\n as above but ow wf lh tw ss gt sd for the music of the other nations.\n#classic for FTDs old music.\n#building for our building music playlist.\n#map for our map usage playlist.\n#song[1-75] for a specific song in our library.\nTo add your own music place files in {0} and name them with hashtags in their name.", new object[] 
				{
					Get.PermanentPaths.PlayerSoundDir().ToString()
				});
			}
		}

		public static string FactionSongUsage
		{
			get
			{
				return _locFile.Get("String_VehiclesDontDefine", "Faction songs play when vehicles don't define their own songs. They also play when you start an area capture on a board section belonging to that faction.", true);
			}
		}

		public static string InstanceSongUsage
		{
			get
			{
				return _locFile.Get("String_InstanceSongs", "Instance songs are added to the selection when in the instance.", true);
			}
		}

		public static string PlanetSongUsage
		{
			get
			{
				return _locFile.Get("String_PlanetSongs", "Planet songs are added to the selection when in the planet", true);
			}
		}

		public static string WeatherSongUsage
		{
			get
			{
				return _locFile.Get("String_WeatherIsActive", "Weather songs are added to the selection when the weather is active", true);
			}
		}

		/// <summary>
		/// All getters read through this field. Because it is public and not readonly, assigning it
		/// changes the source of every text.
		/// </summary>
		public static ILocFile _locFile;
	}
}

/*
 * Builds the larger game-constants options panel and supplies static presets that overwrite those
 * constants. AddRequiredModules reads eleven attributes of the focused configuration, and Build
 * adds three buttons: two call preset methods and one calls the base reset. Each preset writes the
 * same eleven attributes, marks each one Modified, and only then asks the ConfigurableConstantsNow
 * singleton to recalculate. The localisation file sits in a static field shared by all instances.
 */
using SeltaVel.Core.Constants;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Interpretters.Simple;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Choices;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace Ui.Displayer.Types.Examples
{
	public class GameConfigPanelFtd : GameConfigPanel
	{
		/// <summary>
		/// Assigned in the static constructor, so it is loaded before any instance's Build reads
		/// labels and tips from it.
		/// </summary>
		public static ILocFile _locFile;
		static GameConfigPanelFtd()
		{
			_locFile = Loc.GetFile("Options_GameConfigFtd");
		}

		public GameConfigPanelFtd(ConsoleWindow window, GameConstantsConfiguration config, ChangeStage stage) : base(window, config, stage)
		{
		}

		/// <summary>
		/// Reads the same eleven attributes that each preset method writes. The return values are
		/// discarded, so these calls matter only for what GetBase does to the focused dictionary.
		/// Adding an attribute to the presets means adding a matching line here to keep the two
		/// lists equal.
		/// </summary>
		protected override void AddRequiredModules()
		{
			this._focus.AttributeDictionary.GetBase<AirDragFactorAttribute>();
			this._focus.AttributeDictionary.GetBase<WaterDragFactorAttribute>();
			this._focus.AttributeDictionary.GetBase<MassFactorAttribute>();
			this._focus.AttributeDictionary.GetBase<BuoyancyFactorAttribute>();
			this._focus.AttributeDictionary.GetBase<PropulsionForceFactorAttribute>();
			this._focus.AttributeDictionary.GetBase<RawResourceStoragePerVolumeAttribute>();
			this._focus.AttributeDictionary.GetBase<DamageFactorAttribute>();
			this._focus.AttributeDictionary.GetBase<AutomaticDetectionAccuracyAttribute>();
			this._focus.AttributeDictionary.GetBase<ApsSpeedFactorAttribute>();
			this._focus.AttributeDictionary.GetBase<MissileThrustFactorAttribute>();
			this._focus.AttributeDictionary.GetBase<CramSpeedFactorAttribute>();
		}

		public override void Build()
		{
			base.Build();
			// Created with 3 and 1 to hold the three buttons added below. SqueezeTable is turned
			// off before any button is added.
			ScreenSegmentTable screenSegmentTable = base.CreateTableSegment(3, 1);
			screenSegmentTable.SqueezeTable = false;
			// Each label and tip is fetched from _locFile by key, with literal text beside it, and
			// all three tips use a width of 200.
			screenSegmentTable.AddInterpretter<Button>(Button.Quick(GameConfigPanelFtd._locFile.Get("Preset_Neter", "Neter settings (2014)", true), new ToolTip(GameConfigPanelFtd._locFile.Get("Preset_Neter_Tip", "Use old FTD settings. These were used until June 2020  in Neter, Glao and Ashes of the Empire.", true), 200f), delegate()
			{
				// The delegate reads this._focus when it is clicked, not when Build runs, so the
				// preset goes to the configuration the panel holds at that moment.
				GameConfigPanelFtd.SetAsNeter2014(this._focus);
			}));
			screenSegmentTable.AddInterpretter<Button>(Button.Quick(GameConfigPanelFtd._locFile.Get("Preset_NewNeter", "Neter settings (2019)", true), new ToolTip(GameConfigPanelFtd._locFile.Get("Preset_NewNeter_Tip", "These settings were proposed for adoption in October 2019 and were been adopted in June 2020 as the new defaults for FTD Neter, Glao and Ashes of the Empire. Drag and force are both reduced.", true), 200f), delegate()
			{
				GameConfigPanelFtd.SetAsNeter2019(this._focus);
			}));
			screenSegmentTable.AddInterpretter<Button>(Button.Quick(GameConfigPanelFtd._locFile.Get("Preset_Reset", "Reset settings", true), new ToolTip(GameConfigPanelFtd._locFile.Get("Preset_Reset_Tip", "Reset all settings to reasonable defaults.", true), 200f), delegate()
			{
				GameConfigPanel.ResetToDefault(this._focus);
			}));
		}

		/// <summary>
		/// Sets air drag to 1.5, water drag to 0.5, mass to 1.5, propulsion to 6, buoyancy to 2.5,
		/// damage to 10 and detection accuracy to 1. Storage and the Aps, Cram and Missile factors
		/// get the same values as in the other presets, 500 and 1.
		/// </summary>
		public static void SetAsEarth(GameConstantsConfiguration config)
		{
			config.AttributeDictionary.GetBase<AirDragFactorAttribute>().Value = 1.5f;
			config.AttributeDictionary.GetBase<MassFactorAttribute>().Value = 1.5f;
			config.AttributeDictionary.GetBase<WaterDragFactorAttribute>().Value = 0.5f;
			config.AttributeDictionary.GetBase<PropulsionForceFactorAttribute>().Value = 6f;
			config.AttributeDictionary.GetBase<BuoyancyFactorAttribute>().Value = 2.5f;
			config.AttributeDictionary.GetBase<RawResourceStoragePerVolumeAttribute>().Value = 500f;
			config.AttributeDictionary.GetBase<DamageFactorAttribute>().Value = 10f;
			config.AttributeDictionary.GetBase<AutomaticDetectionAccuracyAttribute>().Value = 1f;
			// Flags are raised only after the eight values are written, and every written
			// attribute gets one, so the written set and the flagged set stay identical.
			config.AttributeDictionary.GetBase<AirDragFactorAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<MassFactorAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<WaterDragFactorAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<PropulsionForceFactorAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<BuoyancyFactorAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<RawResourceStoragePerVolumeAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<DamageFactorAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<AutomaticDetectionAccuracyAttribute>().Modified = true;
			// The Aps, Cram and Missile factors are set to 1 and flagged in a second block, the
			// same way in all three presets.
			config.AttributeDictionary.GetBase<ApsSpeedFactorAttribute>().Value = 1f;
			config.AttributeDictionary.GetBase<CramSpeedFactorAttribute>().Value = 1f;
			config.AttributeDictionary.GetBase<MissileThrustFactorAttribute>().Value = 1f;
			config.AttributeDictionary.GetBase<ApsSpeedFactorAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<CramSpeedFactorAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<MissileThrustFactorAttribute>().Modified = true;
			// Runs on the global ConfigurableConstantsNow instance rather than on config. It comes
			// last so that it sees every value and flag written above. A config that is not the
			// active one still triggers this global recalculation.
			ConfigurableConstantsNow.Instance.RecalculateTheFinalSetOfAttributes();
		}

		/// <summary>
		/// Sets drag, mass and damage to 1, propulsion and buoyancy to 1.25, storage to 500 and
		/// detection accuracy to 0.1.
		/// </summary>
		public static void SetAsNeter2014(GameConstantsConfiguration config)
		{
			config.AttributeDictionary.GetBase<AirDragFactorAttribute>().Value = 1f;
			config.AttributeDictionary.GetBase<MassFactorAttribute>().Value = 1f;
			config.AttributeDictionary.GetBase<WaterDragFactorAttribute>().Value = 1f;
			config.AttributeDictionary.GetBase<PropulsionForceFactorAttribute>().Value = 1.25f;
			config.AttributeDictionary.GetBase<BuoyancyFactorAttribute>().Value = 1.25f;
			config.AttributeDictionary.GetBase<RawResourceStoragePerVolumeAttribute>().Value = 500f;
			config.AttributeDictionary.GetBase<DamageFactorAttribute>().Value = 1f;
			config.AttributeDictionary.GetBase<AutomaticDetectionAccuracyAttribute>().Value = 0.1f;
			config.AttributeDictionary.GetBase<AirDragFactorAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<MassFactorAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<WaterDragFactorAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<PropulsionForceFactorAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<BuoyancyFactorAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<RawResourceStoragePerVolumeAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<DamageFactorAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<AutomaticDetectionAccuracyAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<ApsSpeedFactorAttribute>().Value = 1f;
			config.AttributeDictionary.GetBase<CramSpeedFactorAttribute>().Value = 1f;
			config.AttributeDictionary.GetBase<MissileThrustFactorAttribute>().Value = 1f;
			config.AttributeDictionary.GetBase<ApsSpeedFactorAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<CramSpeedFactorAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<MissileThrustFactorAttribute>().Modified = true;
			ConfigurableConstantsNow.Instance.RecalculateTheFinalSetOfAttributes();
		}

		/// <summary>
		/// Matches SetAsNeter2014 except that air and water drag go from 1 to 0.4 and propulsion
		/// goes from 1.25 to 0.6. Force therefore drops to 0.48 of the earlier value (0.6 / 1.25),
		/// while drag drops to 0.4.
		/// </summary>
		public static void SetAsNeter2019(GameConstantsConfiguration config)
		{
			config.AttributeDictionary.GetBase<AirDragFactorAttribute>().Value = 0.4f;
			config.AttributeDictionary.GetBase<MassFactorAttribute>().Value = 1f;
			config.AttributeDictionary.GetBase<WaterDragFactorAttribute>().Value = 0.4f;
			config.AttributeDictionary.GetBase<PropulsionForceFactorAttribute>().Value = 0.6f;
			config.AttributeDictionary.GetBase<BuoyancyFactorAttribute>().Value = 1.25f;
			config.AttributeDictionary.GetBase<RawResourceStoragePerVolumeAttribute>().Value = 500f;
			config.AttributeDictionary.GetBase<DamageFactorAttribute>().Value = 1f;
			config.AttributeDictionary.GetBase<AutomaticDetectionAccuracyAttribute>().Value = 0.1f;
			config.AttributeDictionary.GetBase<AirDragFactorAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<MassFactorAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<WaterDragFactorAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<PropulsionForceFactorAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<BuoyancyFactorAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<RawResourceStoragePerVolumeAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<DamageFactorAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<AutomaticDetectionAccuracyAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<ApsSpeedFactorAttribute>().Value = 1f;
			config.AttributeDictionary.GetBase<CramSpeedFactorAttribute>().Value = 1f;
			config.AttributeDictionary.GetBase<MissileThrustFactorAttribute>().Value = 1f;
			config.AttributeDictionary.GetBase<ApsSpeedFactorAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<CramSpeedFactorAttribute>().Modified = true;
			config.AttributeDictionary.GetBase<MissileThrustFactorAttribute>().Modified = true;
			ConfigurableConstantsNow.Instance.RecalculateTheFinalSetOfAttributes();
		}
	}
}

/*
 * Builds the miscellaneous options tab of a settings console, where each control is bound to the
 * MiscFtd settings object held by the screen. Build adds a text line and then a two-column table
 * of toggles, drop-downs, a text field and sliders. Each control gets a getter that reads a
 * MiscFtd field and a setter delegate that writes it back. Build then calls ShowAutosaveOptions,
 * which adds a separate section for designer autosaves. In that section, fade-out predicates grey
 * out controls that the chosen autosave mode or type makes irrelevant. Every visible string comes
 * from the shared _locFile, with an English fallback passed beside each key.
 */
using System;
using SeltaVel.Core.Help;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters;
using SeltaVel.Ui.Consoles.Interpretters.Simple;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Choices;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Texts;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Layouts.DropDowns;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Examples.OptionsMenu
{
	/// <summary>
	/// Options tab over a MiscFtd instance; the base class keeps that instance as _focus, which
	/// every control below reads and writes.
	/// </summary>
	public class MiscFtdPanel : SuperScreen<MiscFtd>
	{
		/// <summary>
		/// Forwards the window and the settings object to the base class; no extra state is kept
		/// here.
		/// </summary>
		public MiscFtdPanel(ConsoleWindow window, MiscFtd focus) : base(window, focus)
		{
		}

		/// <summary>
		/// Tab caption plus hover tip, both looked up in _locFile on each read, so a new Content is
		/// built every time the property is accessed.
		/// </summary>
		public override Content Name
		{
			get
			{
				return new Content(MiscFtdPanel._locFile.Get("SpecialName", "Misc."), new ToolTip(MiscFtdPanel._locFile.Get("SpecialDescription", "Various extra options"), 200f));
			}
		}

		/// <summary>
		/// Segments are inserted at the cursor in call order, so the order of statements here is
		/// the on-screen order: description text, the settings table, and finally the autosave
		/// section.
		/// </summary>
		public override void Build()
		{
			this.CreateStandardSegment(InsertPosition.OnCursor).AddInterpretter<StringDisplay>(StringDisplay.Quick(MiscFtdPanel._locFile.Get("Tab_Description", "This tab has various miscellaneous options relating to gameplay.")));
			// All controls from here to the end of Build go into this one table, not into segments
			// of their own.
			ScreenSegmentTable screenSegmentTable = this.CreateTableSegment(2, 20);
			screenSegmentTable.SqueezeTable = false;
			screenSegmentTable.SpaceAbove = 20f;
			screenSegmentTable.SpaceBelow = 20f;
			// The setting is an enum, not a bool. Checked writes FiveSlots and unchecked writes
			// OriginalFourSlots. The getter reports checked only for FiveSlots, so any other
			// stored value shows as unchecked.
			screenSegmentTable.AddInterpretter<SubjectiveToggle<MiscFtd>>(SubjectiveToggle<MiscFtd>.Quick(this._focus, MiscFtdPanel._locFile.Get("Setting_Allow5Slots", "Allow use of 5 weapon slots"), new ToolTip(MiscFtdPanel._locFile.Get("Setting_Allow5Slots_Tip", "Allow more vehicle customisation by creating and manually controlling up to 5 weapon slots"), 200f), delegate(MiscFtd I, bool b)
			{
				I.Gameplay.WeaponSlotOption = (b ? WeaponSlotOptions.FiveSlots : WeaponSlotOptions.OriginalFourSlots);
			}, (MiscFtd I) => I.Gameplay.WeaponSlotOption == WeaponSlotOptions.FiveSlots));
			screenSegmentTable.AddInterpretter<SubjectiveToggle<MiscFtd>>(SubjectiveToggle<MiscFtd>.Quick(this._focus, MiscFtdPanel._locFile.Get("Setting_VisualHoles", "Air pumps create visual 'holes' in water surface"), new ToolTip(MiscFtdPanel._locFile.Get("Setting_VisualHoles_Tip", "You can disable the visual effects that air pumps make by unsetting this option."), 200f), delegate(MiscFtd I, bool b)
			{
				// The stored flag has the opposite sense to the checkbox. Ticking the box (b =
				// true) writes DisableWaterRemovalEffect = false, and the getter negates it again
				// on the way back.
				I.Graphics.DisableWaterRemovalEffect = !b;
			}, (MiscFtd I) => !I.Graphics.DisableWaterRemovalEffect));
			screenSegmentTable.AddInterpretter<SubjectiveToggle<MiscFtd>>(SubjectiveToggle<MiscFtd>.Quick(this._focus, MiscFtdPanel._locFile.Get("Setting_HugeExplosionsSlowStuff", "Huge explosions slow down time"), new ToolTip(MiscFtdPanel._locFile.Get("Setting_HugeExplosionsSlowStuff_Tip", "Make ammo cache explosions temporarily slow down time"), 200f), delegate(MiscFtd I, bool b)
			{
				I.Graphics.SlowMoExplode = b;
			}, (MiscFtd I) => I.Graphics.SlowMoExplode));
			// The label includes the key currently bound to this view. It is formatted once when
			// Build runs, so rebinding the key changes the label only when the panel is built
			// again.
			screenSegmentTable.AddInterpretter<SubjectiveToggle<MiscFtd>>(SubjectiveToggle<MiscFtd>.Quick(this._focus, MiscFtdPanel._locFile.Format("Setting_EnableSpecialResView", "Enable special resource view ({0})", new object[]
			{
				ProfileManager.Instance.GetModule<FtdKeyMap>().GetKeyDef(KeyInputsFtd.SpecialResView)
			}), new ToolTip(MiscFtdPanel._locFile.Get("Setting_EnableSpecialResView_Tip", "Enable the resource view showing the resource levels of all vehicles on your team"), 200f), delegate(MiscFtd I, bool b)
			{
				I.Graphics.ViewSpecialResourceView = b;
			}, (MiscFtd I) => I.Graphics.ViewSpecialResourceView));
			screenSegmentTable.AddInterpretter<SubjectiveToggle<MiscFtd>>(SubjectiveToggle<MiscFtd>.Quick(this._focus, MiscFtdPanel._locFile.Get("Setting_ShowEnemyResBars", "Show enemy resource bars"), new ToolTip(MiscFtdPanel._locFile.Get("Setting_ShowEnemyResBars_Tip", "When resource view is active show enemy resource bars"), 200f), delegate(MiscFtd I, bool b)
			{
				I.Graphics.ShowResourcesBarsForEnemies = b;
			}, (MiscFtd I) => I.Graphics.ShowResourcesBarsForEnemies));
			screenSegmentTable.AddInterpretter<SubjectiveToggle<MiscFtd>>(SubjectiveToggle<MiscFtd>.Quick(this._focus, MiscFtdPanel._locFile.Get("Setting_ShoulderCam", "Allow shoulder cam"), new ToolTip(MiscFtdPanel._locFile.Get("Setting_ShoulderCam_Tip", "Allow the cycling into a fixed third person shoulder cam. Off by default."), 200f), delegate(MiscFtd I, bool b)
			{
				I.Graphics.AllowShoulderCam = b;
			}, (MiscFtd I) => I.Graphics.AllowShoulderCam));
			screenSegmentTable.AddInterpretter<SubjectiveToggle<MiscFtd>>(SubjectiveToggle<MiscFtd>.Quick(this._focus, MiscFtdPanel._locFile.Get("Setting_AllowModding", "Allow modification of game files (WARNING!)"), new ToolTip(MiscFtdPanel._locFile.Get("Setting_AllowModding_Tip", "I encourage the community to design vehicles for the factions of Neter.\n\nThe toggle button below allows your player profile to save to 'built in blueprints' and 'built in planets'.\n\nThis is a risky feature because you can overwrite the vehicles and planet that ship with the game (reinstalling the game will revert your changes).\n\nShould you wish to contribute via the forums/discord, or edit the built in vehicles and planets for some other reason then select the toggle.\n\nNote that when FtD updates via steam you are likely to loose all your changes to the built in files- you may want to turn automatic updates off in Steam for FtD.\n\nYour built in files can be found in the folder where FtD is installed.\n\n\nYou will need to restart FtD for the toggle to take effect."), 200f), delegate(MiscFtd I, bool b)
			{
				I.Gameplay.AllowBuiltInModification = b;
			}, (MiscFtd I) => I.Gameplay.AllowBuiltInModification));
			screenSegmentTable.AddInterpretter<SubjectiveToggle<MiscFtd>>(SubjectiveToggle<MiscFtd>.Quick(this._focus, MiscFtdPanel._locFile.Get("Toggle_SaveAllJSONFilesReadable", "Save all JSON files in readable format"), new ToolTip(MiscFtdPanel._locFile.Get("Toggle_SaveAllJSONFilesReadable_Tip", "Save game files with indentation and line breaks, and save byte arrays as list of numbers. Helps to investigate serialization problems. This may increase the size of blueprint files by up to 10 times!"), 200f), delegate(MiscFtd I, bool b)
			{
				I.Gameplay.SaveReadableJson = b;
			}, (MiscFtd I) => I.Gameplay.SaveReadableJson));
			// Item order in this array is the order in the menu. Each item carries the enum value
			// that the DropDown passes to its setter when the item is picked.
			DropDownMenuAlt<AvatarMortalityOptions> mortalityMenu = new DropDownMenuAlt<AvatarMortalityOptions>(TextAnchor.MiddleCenter);
			mortalityMenu.SetItems(new DropDownMenuAltItem<AvatarMortalityOptions>[]
			{
				new DropDownMenuAltItem<AvatarMortalityOptions>
				{
					Name = MiscFtdPanel._locFile.Get("Option_MortalInDesigner", "Mortal in designer"),
					ToolTip = MiscFtdPanel._locFile.Get("Option_MortalInDesigner_Tip", "The avatar can take damage and die in the vehicle designer"),
					ObjectForAction = AvatarMortalityOptions.Mortal
				},
				new DropDownMenuAltItem<AvatarMortalityOptions>
				{
					Name = MiscFtdPanel._locFile.Get("Option_ImmortalInDesigner", "Immortal in designer"),
					ToolTip = MiscFtdPanel._locFile.Get("Option_ImmortalInDesigner_Tip", "The avatar can take damage but won't die in the vehicle designer"),
					ObjectForAction = AvatarMortalityOptions.CantDie
				},
				new DropDownMenuAltItem<AvatarMortalityOptions>
				{
					Name = MiscFtdPanel._locFile.Get("Option_NoDamageInDesigner", "No damage in designer"),
					ToolTip = MiscFtdPanel._locFile.Get("Option_NoDamageInDesigner_Tip", "The avatar won't take damage in the vehicle designer"),
					ObjectForAction = AvatarMortalityOptions.NoDamage
				}
			});
			// The first delegate marks the item whose value equals the stored
			// AvatarMortalityOption as selected. The second stores the picked value directly.
			screenSegmentTable.AddInterpretter<DropDown<MiscFtd, AvatarMortalityOptions>>(new DropDown<MiscFtd, AvatarMortalityOptions>(this._focus, mortalityMenu, (MiscFtd I, AvatarMortalityOptions o) => I.Gameplay.AvatarMortalityOption == o, delegate(MiscFtd I, AvatarMortalityOptions o)
			{
				I.Gameplay.AvatarMortalityOption = o;
			}));
			DropDownMenuAlt<LootBeamMode> lootBeamMenu = new DropDownMenuAlt<LootBeamMode>(TextAnchor.MiddleCenter);
			lootBeamMenu.SetItems(new DropDownMenuAltItem<LootBeamMode>[]
			{
				new DropDownMenuAltItem<LootBeamMode>
				{
					Name = MiscFtdPanel._locFile.Get("Option_LootBeamOff", "Never display loot beams"),
					ToolTip = MiscFtdPanel._locFile.Get("Option_LootBeamOff_Tip", "Turn loot beams off."),
					ObjectForAction = LootBeamMode.Off
				},
				new DropDownMenuAltItem<LootBeamMode>
				{
					Name = MiscFtdPanel._locFile.Get("Option_LootBeamStandard", "Standard loot beam display"),
					ToolTip = MiscFtdPanel._locFile.Get("Option_LootBeamStandard_Tip", "Loot beams will highlight salvageable materials in adventure mode, multiplayer maps (not designer), story missions and campaign battles, only."),
					ObjectForAction = LootBeamMode.Normal
				},
				new DropDownMenuAltItem<LootBeamMode>
				{
					Name = MiscFtdPanel._locFile.Get("Option_LootBeamOn", "Loot beams always displayed"),
					ToolTip = MiscFtdPanel._locFile.Get("Option_LootBeamOn_Tip", "Markers will be used to highlight salvageable materials in all modes."),
					ObjectForAction = LootBeamMode.On
				}
			});
			// Same pattern as the mortality drop-down, bound to Graphics.LootBeamDisplayMode
			// instead of a gameplay field.
			screenSegmentTable.AddInterpretter<DropDown<MiscFtd, LootBeamMode>>(new DropDown<MiscFtd, LootBeamMode>(this._focus, lootBeamMenu, (MiscFtd I, LootBeamMode o) => I.Graphics.LootBeamDisplayMode == o, delegate(MiscFtd I, LootBeamMode o)
			{
				I.Graphics.LootBeamDisplayMode = o;
			}));
			// The getter reads the name field directly, but edits go through
			// SetDesignerDefaultConstructableName rather than plain assignment. Any handling that
			// method applies to the text therefore happens on write only.
			screenSegmentTable.AddInterpretter<TextInput<MiscFtd>>(TextInput<MiscFtd>.Quick(this._focus, M.m<MiscFtd>((MiscFtd I) => I.Persistence.DesignerDefaultConstructableName), MiscFtdPanel._locFile.Get("Setting_DefaultDesignerVicName", "Default designer vehicle name"), new ToolTip(MiscFtdPanel._locFile.Get("Setting_DefaultDesignerVicName_Tip", "The name of the vehicle automatically spawned into the designer. Leave this blank to just use the starting raft. A vehicle can be assigned here by pressing the heart button in the vehicle save or vehicle load interface. Use '/' to enter a folder."), 200f), delegate(MiscFtd I, string f)
			{
				I.Persistence.SetDesignerDefaultConstructableName(f);
			}));
			// This slider works on a float field directly, so the value is stored without
			// conversion, unlike the integer limits below.
			screenSegmentTable.AddInterpretter<SubjectiveFloatClampedWithBarFromMiddle<MiscFtd>>(SubjectiveFloatClampedWithBarFromMiddle<MiscFtd>.Quick(this._focus, 0f, 5f, 0.1f, 1f, M.m<MiscFtd>((MiscFtd I) => I.Graphics.MissileTrailLengthFactor), MiscFtdPanel._locFile.Get("Setting_TrailLengthFactor", "Missile trail length factor {0}"), delegate(MiscFtd I, float f)
			{
				I.Graphics.MissileTrailLengthFactor = f;
			}, new ToolTip(MiscFtdPanel._locFile.Get("Setting_TrailLengthFactor_Tip", "Adjust the relative length of missile trails"), 200f)));
			// The limit is an int field shown on a float slider. The getter widens it to float and
			// the setter casts back with (int), which truncates toward zero, so a slider value of
			// 1234.9 would store 1234.
			screenSegmentTable.AddInterpretter<SubjectiveFloatClampedWithBarFromMiddle<MiscFtd>>(SubjectiveFloatClampedWithBarFromMiddle<MiscFtd>.Quick(this._focus, 500f, 5000f, 1f, 500f, M.m<MiscFtd>((MiscFtd I) => (float)I.Gameplay.FragmentionLimit), MiscFtdPanel._locFile.Get("Setting_FragmentLimit", "Fragment projectile limit {0} fragments (restart required)"), delegate(MiscFtd I, float f)
			{
				I.Gameplay.FragmentionLimit = (int)f;
			}, new ToolTip(MiscFtdPanel._locFile.Get("Setting_FragmentLimit_Tip", "Adjust the maximum number of fragments there can be at any one time. You'll need to restart the game to see the effect. In multiplayer all players will use a limit of 500. Only the first 1023 fragments of the pool will be fully rendered."), 200f)));
			// Same int/float round trip as the fragment limit, bound to ApsLimit.
			screenSegmentTable.AddInterpretter<SubjectiveFloatClampedWithBarFromMiddle<MiscFtd>>(SubjectiveFloatClampedWithBarFromMiddle<MiscFtd>.Quick(this._focus, 500f, 5000f, 1f, 500f, M.m<MiscFtd>((MiscFtd I) => (float)I.Gameplay.ApsLimit), MiscFtdPanel._locFile.Get("Setting_APSLimit", "APS projectile limit {0} shells (restart required)"), delegate(MiscFtd I, float f)
			{
				I.Gameplay.ApsLimit = (int)f;
			}, new ToolTip(MiscFtdPanel._locFile.Get("Setting_APSLimit_Tip", "Adjust the maximum number of APS shells there can be at any one time. You'll need to restart the game to see the effect. In multiplayer all players will use a limit of 500."), 200f)));
			// Same int/float round trip, bound to CramLimit.
			screenSegmentTable.AddInterpretter<SubjectiveFloatClampedWithBarFromMiddle<MiscFtd>>(SubjectiveFloatClampedWithBarFromMiddle<MiscFtd>.Quick(this._focus, 500f, 5000f, 1f, 500f, M.m<MiscFtd>((MiscFtd I) => (float)I.Gameplay.CramLimit), MiscFtdPanel._locFile.Get("Setting_CRAMLimit", "CRAM projectile limit {0} shells (restart required)"), delegate(MiscFtd I, float f)
			{
				I.Gameplay.CramLimit = (int)f;
			}, new ToolTip(MiscFtdPanel._locFile.Get("Setting_CRAMLimit_Tip", "Adjust the maximum number of CRAM shells there can be at any one time. You'll need to restart the game to see the effect. In multiplayer all players will use a limit of 500."), 200f)));
			// Same int/float round trip, bound to GenericLimit.
			screenSegmentTable.AddInterpretter<SubjectiveFloatClampedWithBarFromMiddle<MiscFtd>>(SubjectiveFloatClampedWithBarFromMiddle<MiscFtd>.Quick(this._focus, 500f, 5000f, 1f, 500f, M.m<MiscFtd>((MiscFtd I) => (float)I.Gameplay.GenericLimit), MiscFtdPanel._locFile.Get("Setting_GenericLimit", "Generic projectile limit {0} rounds (restart required)"), delegate(MiscFtd I, float f)
			{
				I.Gameplay.GenericLimit = (int)f;
			}, new ToolTip(MiscFtdPanel._locFile.Get("Setting_GenericLimit_Tip", "Adjust the maximum number of player weapon, cannon and auto-cannon rounds there can be at any one time. You'll need to restart the game to see the effect. In multiplayer all players will use a limit of 500."), 200f)));
			// Integer count shown on a float slider. The (int) cast truncates, so 3.7 would store
			// 3.
			screenSegmentTable.AddInterpretter<SubjectiveFloatClampedWithBarFromMiddle<MiscFtd>>(SubjectiveFloatClampedWithBarFromMiddle<MiscFtd>.Quick(this._focus, 1f, 20f, 1f, 4f, M.m<MiscFtd>((MiscFtd I) => (float)I.Graphics.BlocksPerFrameInSlowBuild), MiscFtdPanel._locFile.Get("Setting_BlocksPerFrame", "Blocks per frame built in block-by-block build {0}"), delegate(MiscFtd I, float f)
			{
				I.Graphics.BlocksPerFrameInSlowBuild = (int)f;
			}, new ToolTip(MiscFtdPanel._locFile.Get("Setting_BlocksPerFrame_Tip", "Adjust the number of blocks placed per frame when building block by block"), 200f)));
			// Unity's Debug.isDebugBuild is true only in development builds, so in release builds
			// this toggle is never added and HideFogOfWar cannot be changed from this panel.
			if (Debug.isDebugBuild)
			{
				// Label and tip are literal strings rather than _locFile lookups, so this
				// debug-only row is not translated.
				screenSegmentTable.AddInterpretter<SubjectiveToggle<MiscFtd>>(SubjectiveToggle<MiscFtd>.Quick(this._focus, "Hide Fog Of War (debug build only)", new ToolTip("Use this to diagnose strategic AI. You have to reload campaign in order to apply this setting.", 200f), delegate(MiscFtd I, bool b)
				{
					I.Graphics.HideFogOfWar = b;
				}, (MiscFtd I) => I.Graphics.HideFogOfWar));
			}
			// Called last so the autosave header and its controls appear after the table rather
			// than inside it.
			this.ShowAutosaveOptions();
		}

		/// <summary>
		/// Adds a header, an explanation, two drop-downs, two sliders and a purge button in one
		/// standard segment. Visibility and fading depend on the autosave mode, the autosave type
		/// and the current size of the saved files.
		/// </summary>
		private void ShowAutosaveOptions()
		{
			// Separates the autosave section from the table above before the header is inserted.
			this.CreateSpace(0);
			this.CreateHeader(MiscFtdPanel._locFile.Get("Header_DesignerVehicleAutosaveOptions", "Designer vehicle <color=cyan>autosave</color> options"), null, InsertPosition.OnCursor);
			ScreenSegmentStandard screenSegmentStandard = this.CreateStandardSegment(InsertPosition.OnCursor);
			// Sets the gap below this whole segment.
			screenSegmentStandard.SpaceBelow = 30f;
			screenSegmentStandard.AddInterpretter<StringDisplay>(StringDisplay.Quick(MiscFtdPanel._locFile.Get("Header_DesignerVehicleAutosaveOptions_Tip", "Blueprints in designer (and multiplayer designer) can be autosaved. A modified blueprint will be autosaved (in the background) every minute or so. FTD will then look through all of the autosaves every so often and reduce the density of old autosaves so that you're left with a sparse history of the blueprint, and a number of more recent autosaves. Autosaves are saved into their own folder and organised by blueprint name. You can use the settings on this panel to adjust how autosaving works, and purge all old autosaves (if you want the disk space back).")));
			// Three modes in menu order: off entirely, only vehicles opted in, and on unless opted
			// out.
			DropDownMenuAlt<AutosaveMode> autosaveModeMenu = new DropDownMenuAlt<AutosaveMode>(TextAnchor.MiddleCenter);
			autosaveModeMenu.SetItems(new DropDownMenuAltItem<AutosaveMode>[]
			{
				new DropDownMenuAltItem<AutosaveMode>
				{
					ObjectForAction = AutosaveMode.Off,
					Name = MiscFtdPanel._locFile.Get("DropDown_TurnBlueprintAutosavingOff", "Turn blueprint autosaving off entirely"),
					ToolTip = MiscFtdPanel._locFile.Get("DropDown_TurnBlueprintAutosavingOff_Tip", "Disables the autosaving of blueprints in designer (single and multiplayer) entirely.")
				},
				new DropDownMenuAltItem<AutosaveMode>
				{
					ObjectForAction = AutosaveMode.AskUser,
					Name = MiscFtdPanel._locFile.Get("DropDown_AllowAutosavingOnly", "Allow autosaving only for vehicles that you have manually activated it for (in their 'V' menu.)"),
					ToolTip = MiscFtdPanel._locFile.Get("DropDown_AllowAutosavingOnly_Tip", "Only autosave vehicles you have specifically chosen.")
				},
				new DropDownMenuAltItem<AutosaveMode>
				{
					ObjectForAction = AutosaveMode.AskAndAutoMiscftd,
					Name = MiscFtdPanel._locFile.Get("DropDown_BlueprintAutosavingTurnedOn", "Blueprint autosaving turned on (unless disabled in the vehicle's 'V' menu)"),
					ToolTip = MiscFtdPanel._locFile.Get("DropDown_BlueprintAutosavingTurnedOn_Tip", "Turn autosaving on by default. You can still turn it off for specific vehicles (using their 'V' menu) if you want to.")
				}
			});
			// Selection and write both go through MiscFtd.Autosave.Mode. The fade predicates below
			// read the same field to grey out dependent controls.
			screenSegmentStandard.AddInterpretter<DropDown<MiscFtd, AutosaveMode>>(new DropDown<MiscFtd, AutosaveMode>(this._focus, autosaveModeMenu, (MiscFtd I, AutosaveMode o) => I.Autosave.Mode == o, delegate(MiscFtd I, AutosaveMode o)
			{
				I.Autosave.Mode = o;
			}));
			// Two storage strategies, keep only the latest saves or keep a history. The tip text
			// warns that choosing JustLatest wipes the recorded histories.
			DropDownMenuAlt<AutosaveType> autosaveTypeMenu = new DropDownMenuAlt<AutosaveType>(TextAnchor.MiddleCenter);
			autosaveTypeMenu.SetItems(new DropDownMenuAltItem<AutosaveType>[]
			{
				new DropDownMenuAltItem<AutosaveType>
				{
					ObjectForAction = AutosaveType.JustLatest,
					Name = MiscFtdPanel._locFile.Get("DropDown_LatestAutosavesCaution", "Just keep the latest auto-saves (caution)"),
					ToolTip = MiscFtdPanel._locFile.Get("DropDown_LatestAutosavesCaution_Tip", "Run the auto-save in a simple mode where it will delete all old autosaves and keep just the latest ones. Note that enabling this mode will actually wipe all your currently recorded blueprint auto-save histories.")
				},
				new DropDownMenuAltItem<AutosaveType>
				{
					ObjectForAction = AutosaveType.History,
					Name = MiscFtdPanel._locFile.Get("DropDown_MaintainAHistoryOf", "Maintain a history of the blueprint"),
					ToolTip = MiscFtdPanel._locFile.Get("DropDown_MaintainAHistoryOf_Tip", "Run the auto-save in a sophisticated way that will maintain a detailed history of the blueprints for a few days and beyond that will keep one auto-save per day (on days you worked on the blueprint) for a configurable number of days.")
				}
			});
			// The return value of AddInterpretter is kept so a fade rule can be attached after the
			// control is created.
			DropDown<MiscFtd, AutosaveType> autosaveTypeDropDown = screenSegmentStandard.AddInterpretter<DropDown<MiscFtd, AutosaveType>>(new DropDown<MiscFtd, AutosaveType>(this._focus, autosaveTypeMenu, (MiscFtd I, AutosaveType o) => I.Autosave.AutosaveType == o, delegate(MiscFtd I, AutosaveType o)
			{
				I.Autosave.AutosaveType = o;
			}));
			// With autosaving off, the type choice has no effect, so the drop-down is greyed out
			// while Mode is Off.
			autosaveTypeDropDown.FadeOut = M.m<MiscFtd>((MiscFtd I) => I.Autosave.Mode == AutosaveMode.Off);
			// Bound to the Autosave sub-object rather than to MiscFtd, so the delegates take
			// MVehicleAutosave. The sub-object is read from _focus once, when this method runs.
			SubjectiveFloatClampedWithNub<MVehicleAutosave> latestSlotsSlider = screenSegmentStandard.AddInterpretter<SubjectiveFloatClampedWithNub<MVehicleAutosave>>(SubjectiveFloatClampedWithNub<MVehicleAutosave>.Quick(this._focus.Autosave, 1f, 5f, 1f, M.m<MVehicleAutosave>(delegate(MVehicleAutosave I)
			{
				return (float)I.LatestSlotsToPreserve;
			}), MiscFtdPanel._locFile.Get("Bar_LatestAutosaves", "Keep the latest {0} autosaves"), delegate(MVehicleAutosave I, float f)
			{
				// The float from the slider is truncated into the int count of recent saves to
				// keep.
				I.LatestSlotsToPreserve = (int)f;
			}, new ToolTip(MiscFtdPanel._locFile.Get("Bar_LatestAutosaves_Tip", "You can chose how many autosaves you want to preserve keep simply because they are recent. If you set this to 5 you will never delete the 5 most recent auto-saves. Reducing this number will decrease the hard drive space used by the auto-save feature."), 200f)));
			// Fades only when autosaving is off, because recent saves are kept in both the
			// JustLatest and History types.
			latestSlotsSlider.FadeOut = M.m<MVehicleAutosave>((MVehicleAutosave I) => I.Mode == AutosaveMode.Off);
			// Same sub-object binding as the previous slider. The tip's example: with 10 set and
			// work done on 10 separate days, one save per day is kept.
			SubjectiveFloatClampedWithNub<MVehicleAutosave> historySlotsSlider = screenSegmentStandard.AddInterpretter<SubjectiveFloatClampedWithNub<MVehicleAutosave>>(SubjectiveFloatClampedWithNub<MVehicleAutosave>.Quick(this._focus.Autosave, 0f, 30f, 1f, M.m<MVehicleAutosave>(delegate(MVehicleAutosave I)
			{
				return (float)I.HistorySlotsToPreserve;
			}), MiscFtdPanel._locFile.Get("Bar_DailyAutosaveFiles1", "Keep {0} daily autosave files (1 each day, deleting old ones once we have {0} of them)"), delegate(MVehicleAutosave I, float f)
			{
				I.HistorySlotsToPreserve = (int)f;
			}, new ToolTip(MiscFtdPanel._locFile.Get("Bar_DailyAutosaveFiles1_Tip", "FTD can maintain a daily record by keeping autosaves that are >= 24 hrs apart. If you set this number to 10 and then worked on your design on 10 different days over the last year, then you'd find an autosave for each of those 10 days."), 200f)));
			// Of the two types in the menu above, this slider stays active only for History while
			// autosaving is not Off. For example, Mode = AskUser with JustLatest fades it, and
			// AskUser with History leaves it active.
			historySlotsSlider.FadeOut = M.m<MVehicleAutosave>((MVehicleAutosave I) => I.AutosaveType == AutosaveType.JustLatest || I.Mode == AutosaveMode.Off);
			// Fixed vertical gap that sets the purge button apart from the sliders.
			screenSegmentStandard.AddInterpretter<Blank>(new Blank(30f));
			// The label delegate calls AutosaveSizeMb each time it is evaluated, so the shown size
			// can change while the panel is open. The click delegate calls PurgeAutosaves on the
			// bound MiscFtd.
			screenSegmentStandard.AddInterpretter<SubjectiveButton<MiscFtd>>(new SubjectiveButton<MiscFtd>(this._focus, M.m<MiscFtd>((MiscFtd I) => MiscFtdPanel._locFile.Format("Button_DeleteAutosavesMb", "<color=red>Delete autosaves</color> ({0}mb)", new object[]
			{
				I.AutosaveSizeMb()
			})), M.m<MiscFtd>(new ToolTip(MiscFtdPanel._locFile.Get("Button_DeleteAutosavesMb_Tip", "Delete all your autosaves. If you're not interested in your blueprint history, and you haven't lost any progress lately due to crashing, then there is no reason not to do this"), 200f)), null, delegate(MiscFtd I)
			{
				// The display condition reads this._focus rather than a delegate parameter, and
				// hides the button whenever the reported size is 0 or less.
				I.PurgeAutosaves();
			}, Array.Empty<string>())).SetConditionalDisplayFunction(() => this._focus.AutosaveSizeMb() > 0);
		}

		/// <summary>
		/// One static localisation file for the class, loaded when the type is first initialised
		/// and shared by every instance. Each Get or Format call pairs a key with its English
		/// fallback text.
		/// </summary>
		public static ILocFile _locFile = Loc.GetFile("Options_Misc");
	}
}

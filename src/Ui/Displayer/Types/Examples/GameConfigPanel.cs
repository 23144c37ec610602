/*
 * Builds a settings tab with one table row for each attribute of the focused
 * GameConstantsConfiguration. A row holds a slider, a readout of the matching attribute in the
 * final constants, a lock toggle that depends on the stage, and an override toggle. Every edit
 * writes to the attribute and then calls RecalculateTheFinalSetOfAttributes on the shared
 * ConfigurableConstantsNow instance. The same recalculation runs at construction, on tab selection
 * and after both static reset helpers. The ChangeStage passed in decides which toggles appear and
 * how rows are coloured.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Core.Constants;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Simple;
using SeltaVel.Ui.Consoles.Interpretters.Subjective;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Choices;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace Ui.Displayer.Types.Examples
{
	public abstract class GameConfigPanel : SuperScreen<GameConstantsConfiguration>
	{
		public static ILocFile _locFile;
		/// <summary>
		/// Loads the localisation file once for all panels.
		/// </summary>
		static GameConfigPanel()
		{
			_locFile = Loc.GetFile("Options_GameConfig");
		}
		public GameConfigPanel(ConsoleWindow window, GameConstantsConfiguration config, ChangeStage stage) : base(window, config)
		{
			_stage = stage;
			// This is called from the base constructor, so it runs before any subclass constructor
			// body. An override cannot rely on state that body sets.
			this.AddRequiredModules();
			// Recalculates after the modules are added, so the final constants include them before
			// the first build.
			ConfigurableConstantsNow.Instance.RecalculateTheFinalSetOfAttributes();
		}

		public override Content Name
		{
			get
			{
				return new Content(GameConfigPanel._locFile.Get("SpecialName", "Config", true), GameConfigPanel._locFile.Get("SpecialDescription", "Change the constants that control the physics and gameplay. These settings do not take effect in all modes", true));
			}
		}

		public override Action OnSelectTab
		{
			get
			{
				// Rebuilds the final constants each time the tab is selected, before the
				// current-value column reads them.
				return delegate()
				{
					ConfigurableConstantsNow.Instance.RecalculateTheFinalSetOfAttributes();
				};
			}
		}

		protected abstract void AddRequiredModules();

		public override void Build()
		{
			// The table has four columns, one for each heading below.
			ScreenSegmentTable screenSegmentTable = base.CreateTableSegment(4, 50);
			screenSegmentTable.SqueezeTable = false;
			screenSegmentTable.SpaceAbove = 20f;
			screenSegmentTable.SpaceBelow = 20f;
			screenSegmentTable.SetColumnHeadings(new string[]
			{
				GameConfigPanel._locFile.Get("Column_Sliders", "Sliders", true),
				GameConfigPanel._locFile.Get("Column_CurrentValues", "Current Values", true),
				GameConfigPanel._locFile.Get("Column_Locking", "Locking", true),
				GameConfigPanel._locFile.Get("Column_Overrides", "Override Toggles", true)
			});
			// Each attribute takes one row, and every column for it is placed at the same row
			// index.
			int row = 0;
			foreach (KeyValuePair<Type, GameConfigAttribute> entry in this._focus.AttributeDictionary.KeyValuePairs)
			{
				// Looks up the attribute of the same type key in the final constants. Column 1
				// displays it instead of the edited entry.
				GameConfigAttribute baseIfExists = ConfigurableConstantsNow.Instance.FinalConstants.AttributeDictionary.GetBase(entry.Key);
				// The slider is clamped between the attribute's minimum and maximum, and moves in
				// steps of Increment. Each change stores the value and recalculates straight away.
				screenSegmentTable.AddInterpretter<SubjectiveFloatClampedWithBarFromMiddle<GameConfigAttribute>>(new SubjectiveFloatClampedWithBarFromMiddle<GameConfigAttribute>(M.m<GameConfigAttribute>((GameConfigAttribute I) => I.MinimumValue), M.m<GameConfigAttribute>((GameConfigAttribute I) => I.MaximumValue), M.m<GameConfigAttribute>((GameConfigAttribute I) => I.Value), M.m<GameConfigAttribute>((GameConfigAttribute I) => I.Increment), M.m<GameConfigAttribute>((GameConfigAttribute I) => I.StartingValue), entry.Value, M.m<GameConfigAttribute>((GameConfigAttribute I) => GameConfigPanel._locFile.Format("Setting_NameValue", "{0}: {1}", new object[]
				{
					I.Name,
					I.Value
				})), delegate (GameConfigAttribute I, float f)
				{
					I.Value = f;
					ConfigurableConstantsNow.Instance.RecalculateTheFinalSetOfAttributes();
				}, null, M.m<GameConfigAttribute>((GameConfigAttribute I) => new ToolTip(I.Description, 200f)))
				{
					// Rows are white in the Initial stage or when the attribute is Modified, and
					// grey otherwise. For example, in the Middle stage with Modified false, the
					// row is grey.
					TextColor = M.m<GameConfigAttribute>((GameConfigAttribute I) => (this._stage == ChangeStage.Initial || I.Modified) ? Color.white : Color.grey),
					Color = M.m<GameConfigAttribute>((GameConfigAttribute I) => (this._stage == ChangeStage.Initial || I.Modified) ? Color.white : Color.grey)
				}, row, 0);
				// Shows the name and value of the final-constants attribute in bold, with wrapping
				// off so the text stays on one line.
				screenSegmentTable.AddInterpretter<SubjectiveDisplay<GameConfigAttribute>>(new SubjectiveDisplay<GameConfigAttribute>(baseIfExists, M.m<GameConfigAttribute>((GameConfigAttribute I) => GameConfigPanel._locFile.Format("Setting_CurrentValue", "{0} currently: <b>{1}</b>", new object[]
				{
					I.Name,
					I.Value
				})), M.m<GameConfigAttribute>((GameConfigAttribute I) => new ToolTip(GameConfigPanel._locFile.Format("Setting_CurrentValue_Tip", "The value of {0} currently used in the simulation", new object[]
				{
					I.Name
				}), 200f)))
				{
					WrapText = new bool?(false)
				}, row, 1);
				// Column 2 offers AllowModification in Initial and BlockModification in Middle. In
				// any other stage it stays empty.
				if (this._stage == ChangeStage.Initial)
				{
					screenSegmentTable.AddInterpretter<SubjectiveToggle<GameConfigAttribute>>(SubjectiveToggle<GameConfigAttribute>.Quick(entry.Value, GameConfigPanel._locFile.Get("Setting_AllowModification", "Allow modification", true), new ToolTip(GameConfigPanel._locFile.Get("Setting_AllowModification_Tip", "Allow this variable to be changed", true), 200f), delegate (GameConfigAttribute I, bool b)
					{
						I.AllowModification = b;
						ConfigurableConstantsNow.Instance.RecalculateTheFinalSetOfAttributes();
					}, (GameConfigAttribute I) => I.AllowModification), row, 2);
				}
				else if (this._stage == ChangeStage.Middle)
				{
					screenSegmentTable.AddInterpretter<SubjectiveToggle<GameConfigAttribute>>(SubjectiveToggle<GameConfigAttribute>.Quick(entry.Value, GameConfigPanel._locFile.Get("Setting_BlockModification", "Block further modification", true), new ToolTip(GameConfigPanel._locFile.Get("Setting_BlockModification_Tip", "Disallow downstream modification", true), 200f), delegate (GameConfigAttribute I, bool b)
					{
						I.BlockModification = b;
						ConfigurableConstantsNow.Instance.RecalculateTheFinalSetOfAttributes();
					}, (GameConfigAttribute I) => I.BlockModification), row, 2);
				}
				// The override toggle appears in every stage except Initial. Setting Modified also
				// turns the row's colour white.
				if (this._stage != ChangeStage.Initial)
				{
					screenSegmentTable.AddInterpretter<SubjectiveToggle<GameConfigAttribute>>(SubjectiveToggle<GameConfigAttribute>.Quick(entry.Value, GameConfigPanel._locFile.Get("Setting_OverrideDefault", "Override default (if possible)", true), new ToolTip(GameConfigPanel._locFile.Get("Setting_OverrideDefault_Tip", "Override default (if possible)", true), 200f), delegate (GameConfigAttribute I, bool b)
					{
						I.Modified = b;
						ConfigurableConstantsNow.Instance.RecalculateTheFinalSetOfAttributes();
					}, (GameConfigAttribute I) => I.Modified), row, 3);
				}
				row++;
			}
		}

		/// <summary>
		/// Resets every attribute first and recalculates only once at the end.
		/// </summary>
		public static void ResetToDefault(GameConstantsConfiguration focus)
		{
			foreach (GameConfigAttribute gameConfigAttribute in focus.AttributeDictionary.Values)
			{
				gameConfigAttribute.ResetToDefault();
			}
			ConfigurableConstantsNow.Instance.RecalculateTheFinalSetOfAttributes();
		}

		/// <summary>
		/// Clears only the Modified flags and leaves the values as they are. The final constants
		/// are then rebuilt without the overrides.
		/// </summary>
		public static void DeactivateChanges(GameConstantsConfiguration focus)
		{
			foreach (GameConfigAttribute gameConfigAttribute in focus.AttributeDictionary.Values)
			{
				gameConfigAttribute.Modified = false;
			}
			ConfigurableConstantsNow.Instance.RecalculateTheFinalSetOfAttributes();
		}

		/// <summary>
		/// Fixed at construction; Build and the colour lambdas read it.
		/// </summary>
		private readonly ChangeStage _stage;
	}
}

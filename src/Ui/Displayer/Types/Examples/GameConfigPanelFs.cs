/*
 * Builds a game-constants options panel with one reset button, and reads the air and water drag
 * attributes of the focused configuration. Labels come from a localisation file held in a static
 * field, so every instance shares one loaded file. The button's delegate reads this._focus when it
 * is clicked, so the reset applies to whatever configuration the panel holds at that moment.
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
	public class GameConfigPanelFs : GameConfigPanel
	{
		public static ILocFile _locFile;

		static GameConfigPanelFs()
		{
			_locFile = Loc.GetFile("Options_GameConfigFs");
		}

		public GameConfigPanelFs(ConsoleWindow window, GameConstantsConfiguration config, ChangeStage stage) : base(window, config, stage)
		{
		}

		protected override void AddRequiredModules()
		{
			// Each return value is discarded, so these lines matter only for what the GetBase
			// lookup does to the focused configuration's dictionary.
			this._focus.AttributeDictionary.GetBase<AirDragFactorAttribute>();
			this._focus.AttributeDictionary.GetBase<WaterDragFactorAttribute>();
		}

		public override void Build()
		{
			base.Build();
			ScreenSegmentTable screenSegmentTable = base.CreateTableSegment(1, 1);
			screenSegmentTable.SqueezeTable = false;
			screenSegmentTable.AddInterpretter<Button>(Button.Quick(GameConfigPanelFs._locFile.Get("Button_ResetSettings", "Reset settings", true), new ToolTip(GameConfigPanelFs._locFile.Get("Button_ResetSettings_Tip", "Reset all settings", true), 200f), delegate()
			{
				GameConfigPanel.ResetToDefault(this._focus);
			}));
		}
	}
}

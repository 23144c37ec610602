/*
 * Shows the game's default control layouts as four images: player, build mode, air-mode vehicle
 * and water-mode vehicle. Each image has a localised tooltip from the "Options_DefaultControls"
 * file, which the static constructor loads once. Build puts all four in one standard segment at
 * the cursor. It sizes each image from the screen width at the time Build runs.
 */
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Simple;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Choices;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Resources;
using SeltaVel.Ui.Tips;
using UnityEngine;


namespace SeltaVel.Ui.Examples.OptionsMenu
{
    public class DefaultControlsPanel : SuperScreen
	{
		public static ILocFile _locFile;

		static DefaultControlsPanel()
		{
			_locFile = Loc.GetFile("Options_DefaultControls");
		}

		public DefaultControlsPanel(ConsoleWindow window) : base(window)
		{
		}

		public override Content Name
		{
			get
			{
				return new Content(_locFile.Get("SpecialName", "Default controls", true), _locFile.Get("SpecialDescription", "Default controls", true));
			}
		}

		public override void Build()
		{
            ScreenSegmentStandard standardSegment = CreateStandardSegment(InsertPosition.OnCursor);

			// The image is 80% of the current screen width, truncated to an int. For example, a
			// 1920-pixel screen gives 1536.
			int width = (int)(Screen.width*0.8f);
			// The height keeps a 640:300 aspect ratio, so a width of 1536 gives 1536*300/640 =
			// 720.
			int height = (int)(width*300f/640f);
		    // Every image shares the same width and height. The texture and tooltip are wrapped
		    // with M.m before being passed to TextureDisplay, in the same pattern on each of the
		    // four lines.
		    standardSegment.AddInterpretter<TextureDisplay>(new TextureDisplay( M.m<Texture2D>(R_Ui.PlayerControls.Get()),width, height, M.m(new ToolTip(_locFile.Get("Section_DefaultPlayerControls", "Default player controls", true), 200f))));
		    standardSegment.AddInterpretter<TextureDisplay>(new TextureDisplay( M.m<Texture2D>(R_Ui.BuildControls.Get()),width, height, M.m(new ToolTip(_locFile.Get("Section_DefaultBuildControls", "Default build mode controls", true), 200f))));
		    standardSegment.AddInterpretter<TextureDisplay>(new TextureDisplay( M.m<Texture2D>(R_Ui.AirModeControls.Get()),width, height, M.m(new ToolTip(_locFile.Get("Section_DefaultAirControls", "Default air mode vehicle controls", true), 200f))));
		    standardSegment.AddInterpretter<TextureDisplay>(new TextureDisplay( M.m<Texture2D>(R_Ui.WaterModeControls.Get()),width, height, M.m(new ToolTip(_locFile.Get("Section_DefaultWaterControls", "Default water mode vehicle controls", true), 200f))));
		}
	}

	
}

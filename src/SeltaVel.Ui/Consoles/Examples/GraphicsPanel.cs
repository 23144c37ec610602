/*
 * Builds a graphics options screen from Unity's live state rather than from a profile module: one
 * toggle per distinct screen size, four quality-level presets and a fullscreen switch. Each toggle
 * reads its checked state straight from Screen or QualitySettings and writes back through the same
 * API, so the panel holds no settings of its own. All labels and tips come from the
 * Options_Graphics localisation file, which the static constructor loads before any instance can
 * use Name or Build.
 */
using System.Linq;
using SeltaVel.Core.Help;
using SeltaVel.Core.Types;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Choices;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Examples
{
	public class GraphicsPanel : SuperScreen
	{
				/// <summary>
				/// Shared by every instance and set in the static constructor.
				/// </summary>
				public static ILocFile _locFile;

				public override Content Name
		{
			get
			{
                return new Content(GraphicsPanel._locFile.Get("SpecialName", "Graphics", true), new ToolTip(GraphicsPanel._locFile.Get("SpecialDescription", "Change the basic graphics / video options", true), 200f));
            }
        }

		static GraphicsPanel()
		{
			GraphicsPanel._locFile = Loc.GetFile("Options_Graphics");
		}

		public GraphicsPanel(ConsoleWindow window) : base(window)
		{
		}

		
		public override void Build()
		{
			ScreenSegmentTable screenSegmentTable = CreateTableSegment(3, 60);
			screenSegmentTable.SpaceAbove = 20f;
			screenSegmentTable.SpaceBelow = 20f;
			// Captured once so the label lambdas below query the same array. Screen.resolutions
			// can list one size several times at different refresh rates.
			Resolution[] resolutions = Screen.resolutions;
			// Projecting to width and height before Distinct gives one toggle per size. For
			// example, 1920x1080 listed at 60 and 144 Hz becomes a single entry.
			foreach (Vector2i current in (from t in resolutions
			select new Vector2i(t.width, t.height)).Distinct<Vector2i>().ToArray<Vector2i>())
			{
				// The label shows the highest refresh rate listed for that size, so the example
				// above reads "1920 x 1080 @ 144 Hz". The toggle counts as on when
				// Screen.currentResolution has the same width and height. The change tip feeds
				// literal {0} and {1} back into the localised template so the outer string.Format
				// can fill them with the current and chosen resolutions.
				SubjectiveToggle<Vector2i> toggle = new SubjectiveToggle<Vector2i>(current, M.mEvalOnce<Vector2i>((Vector2i I) => GraphicsPanel._locFile.Format("List_Resolutions", "{0} x {1} @ {2} Hz", new object[]
				{
					I.x,
					I.y,
					resolutions.Where((Resolution t) => t.width == I.x && t.height == I.y).Select((Resolution t) => t.refreshRate).Max<int>()
				})), M.mEvalOnce<Vector2i>((Vector2i I) => new ToolTip(GraphicsPanel._locFile.Format("Setting_Resolution", "Select a resolution of {0} x {1}", new object[]
				{
					I.x,
					I.y
				}), 200f)), delegate(Vector2i I, bool b)
				{
					// The third argument requests fullscreen, so picking a resolution also
					// switches to fullscreen mode.
					Screen.SetResolution(I.x, I.y, true);
				}, (Vector2i I, bool b) => string.Format(GraphicsPanel._locFile.Format("Setting_Resolution_Tip", "Switch from {0} to {1}", new object[]
				{
					"{0}",
					"{1}"
				}), Screen.currentResolution.ToString(), I.ToString()), (Vector2i I) => Screen.currentResolution.height == I.y && Screen.currentResolution.width == I.x, new string[0]);
				screenSegmentTable.AddInterpretter<SubjectiveToggle<Vector2i>>(toggle);
			}
			CreateHeader(GraphicsPanel._locFile.Get("Section_Quality", "Quality options", true), new ToolTip(GraphicsPanel._locFile.Get("Section_Quality_Tip", "Select from a range of predefined quality options", true), 200f), InsertPosition.OnCursor);
			ScreenSegmentTable qualityTable = CreateTableSegment(4, 1);
			qualityTable.SqueezeTable = false;
            // Values 0 to 3 are passed to QualitySettings.SetQualityLevel as indices into the
            // project's quality levels. A preset shows as selected when GetQualityLevel returns
            // its index.
            qualityTable.AddInterpretter<SubjectiveToggle<int>>(SubjectiveToggle<int>.Quick(0, GraphicsPanel._locFile.Get("Preset_Half", "Half texture resolution", true), new ToolTip(GraphicsPanel._locFile.Get("Preset_Half_Tip", "Simplest graphics option. Uses half texture resolution", true), 200f), delegate(int I, bool b)
			{
				QualitySettings.SetQualityLevel(I);
			}, (int I) => QualitySettings.GetQualityLevel() == I));
			qualityTable.AddInterpretter<SubjectiveToggle<int>>(SubjectiveToggle<int>.Quick(1, GraphicsPanel._locFile.Get("Preset_Simple", "Simple", true), new ToolTip(GraphicsPanel._locFile.Get("Preset_Simple_Tip", "Simple settings but full texture resolution", true), 200f), delegate(int I, bool b)
			{
				QualitySettings.SetQualityLevel(I);
			}, (int I) => QualitySettings.GetQualityLevel() == I));
			qualityTable.AddInterpretter<SubjectiveToggle<int>>(SubjectiveToggle<int>.Quick(2, GraphicsPanel._locFile.Get("Preset_Full", "Full", true), new ToolTip(GraphicsPanel._locFile.Get("Preset_Full_Tip", "Full settings.. but minus shadows", true), 200f), delegate(int I, bool b)
			{
				QualitySettings.SetQualityLevel(I);
			}, (int I) => QualitySettings.GetQualityLevel() == I));
			qualityTable.AddInterpretter<SubjectiveToggle<int>>(SubjectiveToggle<int>.Quick(3, GraphicsPanel._locFile.Get("Preset_FullShadows", "Full with shadows", true), new ToolTip(GraphicsPanel._locFile.Get("Preset_FullShadows_Tip", "Full settings.. and with shadows", true), 200f), delegate(int I, bool b)
			{
				QualitySettings.SetQualityLevel(I);
			}, (int I) => QualitySettings.GetQualityLevel() == I));

			CreateHeader(GraphicsPanel._locFile.Get("Section_Extras", "Extra options", true), new ToolTip(GraphicsPanel._locFile.Get("Section_Extras_Tip", "Some extra stuff", true), 200f), InsertPosition.OnCursor);
			// The first table variable is reused for the extras section.
			screenSegmentTable = CreateTableSegment(3, 10);
			screenSegmentTable.AddInterpretter<Toggle>(new Toggle(M.m(GraphicsPanel._locFile.Get("Button_ToggleFullscreen", "Toggle <<Fullscreen>>", true)), M.m(new ToolTip(GraphicsPanel._locFile.Get("Button_ToggleFullscreen_Tip", "Enable full screen", true), 200f)), delegate(bool b)
			{
				// Ignores the toggle's bool and flips the current value, so the state shown always
				// comes from Screen.fullScreen.
				Screen.fullScreen = !Screen.fullScreen;
			}, (bool b) => GraphicsPanel._locFile.Get("Button_ToggleFullscreen_Desc", "Toggle full screen on and off", true), () => Screen.fullScreen, new string[]
			{
				"fullscreen"
			}));
		}
	}
}

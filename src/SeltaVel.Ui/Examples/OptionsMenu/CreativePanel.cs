/*
 * Builds the Creative options tab, which edits an MEnvironmentOptions object through the screen's
 * _focus. The static constructor loads the "Options_Creative" localisation file once, and every
 * label, tooltip and the Name content looks up its text there with an English fallback. Build
 * first adds a description line. It then adds a 2x2 table pairing "constant time" and "constant
 * weather" toggles with value bars whose visibility follows those toggles. Last comes a table
 * holding the wave-factor and seagull-count bars.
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


namespace SeltaVel.Ui.Examples.OptionsMenu
{
    public class CreativePanel : SuperScreen<MEnvironmentOptions>
	{
		/// <summary>
		/// Shared by all instances and filled in the static constructor, so any use of the class
		/// has loaded the file before Name or Build read from it.
		/// </summary>
		public static ILocFile _locFile;

		static CreativePanel()
		{
			_locFile = Loc.GetFile("Options_Creative");
		}

		public CreativePanel(ConsoleWindow window, MEnvironmentOptions options) : base(window, options)
		{
		}

		public override Content Name
		{
			get
			{
				return new Content(_locFile.Get("SpecialName", "Environment", true), _locFile.Get("SpecialDescription", "Change the environment. This may only be available in Creative modes", true));
			}
		}

		public override void Build()
		{
			CreateStandardSegment(InsertPosition.OnCursor).AddInterpretter<StringDisplay>(StringDisplay.Quick(_locFile.Get("Tab_Description", "In creative modes these options allow you to fix the time of day, weather quality, and wave height", true)));
			// Two columns, so the two toggles sit in one row and their two bars sit in the row
			// below.
			ScreenSegmentTable timeAndWeatherTable = CreateTableSegment(2, 2);
			timeAndWeatherTable.SqueezeTable = false;
			timeAndWeatherTable.SpaceAbove = 20f;
			timeAndWeatherTable.SpaceBelow = 20f;

			// Each toggle gets a setter lambda and a getter lambda, so the control reads and
			// writes IsTimeFixed on the focused options object.
			timeAndWeatherTable.AddInterpretter<SubjectiveToggle<MEnvironmentOptions>>(SubjectiveToggle<MEnvironmentOptions>.Quick(_focus, _locFile.Get("Setting_ConstantTime", "Constant time", true), new ToolTip(_locFile.Get("Setting_ConstantTime_Tip", "Fix the time rather than following a day/night cycle", true), 200f), (MEnvironmentOptions I, bool b) => I.IsTimeFixed = b, (MEnvironmentOptions I) => I.IsTimeFixed));

			timeAndWeatherTable.AddInterpretter<SubjectiveToggle<MEnvironmentOptions>>(SubjectiveToggle<MEnvironmentOptions>.Quick(_focus, _locFile.Get("Setting_ConstantWeather", "Constant weather", true), new ToolTip(_locFile.Get("Setting_ConstantWeather_Tip", "Fix the weather rather than allowing it to change based on area", true), 200f), (MEnvironmentOptions I, bool b) => I.IsWeatherFixed = b, (MEnvironmentOptions I) => I.IsWeatherFixed));

			// Bounds 0 and 24 match the tooltip's hours from midnight, with 12 passed as the extra
			// value this bar-from-middle variant takes. The returned instance is kept so its
			// visibility can be tied to the toggle below.
			SubjectiveFloatClampedWithBarFromMiddle<MEnvironmentOptions> fixedTimeBar = timeAndWeatherTable.AddInterpretter<SubjectiveFloatClampedWithBarFromMiddle<MEnvironmentOptions>>(SubjectiveFloatClampedWithBarFromMiddle<MEnvironmentOptions>.Quick(_focus, 0f, 24f, 0.2f, 12f, M.m((MEnvironmentOptions I) => I.FixedTime), _locFile.Get("Setting_FixedTimeVhoice", "Fixed time: {0}", true), (MEnvironmentOptions I, float f)=>I.FixedTime = f, new ToolTip(_locFile.Get("Setting_FixedTimeChoice_Tip", "The time (hours from midnight) to set", true), 200f)));
			// Uses the plain clamped bar, without a middle value, over 0 to 1 in steps of 0.05.
			SubjectiveFloatClampedWithBar<MEnvironmentOptions> fixedWeatherBar = timeAndWeatherTable.AddInterpretter<SubjectiveFloatClampedWithBar<MEnvironmentOptions>>(SubjectiveFloatClampedWithBar<MEnvironmentOptions>.Quick(_focus, 0f, 1f, 0.05f, M.m((MEnvironmentOptions I) => I.FixedWeather), _locFile.Get("Setting_FixedWeatherQuality", "Fixed weather quality: {0}", true), (MEnvironmentOptions I, float f) => I.FixedWeather = f, new ToolTip(_locFile.Get("Setting_FixedWeatherQuality_Tip", "The weather (0 == good, 1 == stormy) to set", true), 200f)));
			// The lambdas read _focus each time they are evaluated, so the fixed-time and
			// fixed-weather bars show only while their matching toggle is on.
			fixedTimeBar.SetConditionalDisplayFunction(() => _focus.IsTimeFixed);
			fixedWeatherBar.SetConditionalDisplayFunction(() => _focus.IsWeatherFixed);

			// Declared as one column by five rows, though only two bars are added.
			ScreenSegmentTable waveAndSeagullTable = CreateTableSegment(1, 5);
			waveAndSeagullTable.SqueezeTable = false;
			waveAndSeagullTable.SpaceAbove = 20f;
			waveAndSeagullTable.SpaceBelow = 20f;
			waveAndSeagullTable.AddInterpretter<SubjectiveFloatClampedWithBarFromMiddle<MEnvironmentOptions>>(SubjectiveFloatClampedWithBarFromMiddle<MEnvironmentOptions>.Quick(_focus, 0.1f, 4f, 0.1f, 1f, M.m((MEnvironmentOptions I) => I.WaveFactor), _locFile.Get("Setting_WaveFactor", "Wave factor {0}", true), (MEnvironmentOptions I, float f) => I.WaveFactor = f, new ToolTip(_locFile.Get("Setting_WaveFactor_Tip", "Increase or decrease the size of the waves", true), 200f)));
			// The setter truncates with an (int) cast, so a bar value of 12.9 stores 12 seagulls.
			waveAndSeagullTable.AddInterpretter<SubjectiveFloatClampedWithBarFromMiddle<MEnvironmentOptions>>(SubjectiveFloatClampedWithBarFromMiddle<MEnvironmentOptions>.Quick(_focus, 0f, 200f, 1f, 12f, M.m((MEnvironmentOptions I) => I.Seagulls), _locFile.Get("Setting_SeagullCount", "Seagull count {0}", true), (MEnvironmentOptions I, float f) => I.Seagulls = (int)f, new ToolTip(_locFile.Get("Setting_SeagullCount_Tip", "Increase or decrease the number of seagulls you want to see. They flock around the camera and vehicles.", true), 200f)));
		}
	}



}

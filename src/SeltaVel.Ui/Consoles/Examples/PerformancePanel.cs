/*
 * Builds the performance options screen over an MPerformance profile module: a description line,
 * then two titled tables of slider rows, one for values to lower and one for values to raise. Each
 * row reads its value from the module through a getter lambda and writes back through a setter
 * lambda, so the module holds the state and the panel only edits it. Text comes from the
 * Options_Performance localisation file, which the static constructor loads before any use of Name
 * or Build.
 */
using SeltaVel.Core.Help;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Simple;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Ui.Consoles.Examples
{
	public class PerformancePanel : SuperScreen<MPerformance>
	{
		public PerformancePanel(ConsoleWindow window, MPerformance focus) : base(window, focus)
		{
		}
		
		


		public override Content Name
		{
			get
			{
				return new Content(PerformancePanel._locFile.Get("SpecialName", "Performance", true), new ToolTip(PerformancePanel._locFile.Get("SpecialDescription", "Change settings to increase the performance at the expense of visual quality", true), 200f));
			}
		}

		
		public override void Build()
		{
			CreateStandardSegment(InsertPosition.OnCursor).AddInterpretter<StringDisplay>(StringDisplay.Quick(PerformancePanel._locFile.Get("Tab_Description", "These options allow you to tune certain settings to maximise the performance of the game on your computer. Reducing low LOD rendering distance, particle factor and trail length factor will help. Increasing the degraded mode FPS and the desired minimum FPS should also help.", true)));
			// Both tables use the dark header background, an unsqueezed layout and 20 units of
			// space above and below. The name set here is the table's heading where the style
			// shows one.
			ScreenSegmentTable decreaseTable = CreateTableSegment(2, 10);
			decreaseTable.NameWhereApplicable = PerformancePanel._locFile.Get("Section_DecreaseForBetterPerformance", "Decrease these for better performance...", true);
			decreaseTable.BackgroundStyleWhereApplicable = ConsoleStyles.Instance.Styles.Segments.OptionalSegmentDarkBackgroundWithHeader.Style;
			decreaseTable.SqueezeTable = false;
			decreaseTable.SpaceAbove = 20f;
			decreaseTable.SpaceBelow = 20f;
			// Each row passes the focus, then 0, 1000 and 10, then a display getter, the label
			// template and a setter that stores the slider value unchanged.
			decreaseTable.AddInterpretter<SubjectiveFloatClampedWithBar<MPerformance>>(SubjectiveFloatClampedWithBar<MPerformance>.Quick(this._focus, 0f, 1000f, 10f, M.m<MPerformance>((MPerformance I) => Rounding.R0(I.LowLodDistance)), PerformancePanel._locFile.Get("Setting_LowLODDistance", "Low LOD distance {0}", true), delegate(MPerformance I, float f)
			{
				I.LowLodDistance = f;
			}, new ToolTip(PerformancePanel._locFile.Get("Setting_LowLODDistance_Tip", "The distance above which vehicles are rendered with a lower level of detail", true), 200f)));
			// Trail length and particle factor are given 0, 1 and 0.05 in place of the 0, 1000 and
			// 10 used for LOD distance.
			decreaseTable.AddInterpretter<SubjectiveFloatClampedWithBar<MPerformance>>(SubjectiveFloatClampedWithBar<MPerformance>.Quick(this._focus, 0f, 1f, 0.05f, M.m<MPerformance>((MPerformance I) => Rounding.R3(I.TrailLengthFactor)), PerformancePanel._locFile.Get("Setting_TrailLengthFactor", "Trail length factor {0}", true), delegate(MPerformance I, float f)
			{
				I.TrailLengthFactor = f;
			}, new ToolTip(PerformancePanel._locFile.Get("Setting_TrailLengthFactor_Tip", "Decrease the length of trails.", true), 200f)));
			decreaseTable.AddInterpretter<SubjectiveFloatClampedWithBar<MPerformance>>(SubjectiveFloatClampedWithBar<MPerformance>.Quick(this._focus, 0f, 1f, 0.05f, M.m<MPerformance>((MPerformance I) => Rounding.R3(I.ParticleFactor)), PerformancePanel._locFile.Get("Setting_ParticleFactor", "Particle factor {0}", true), delegate(MPerformance I, float f)
			{
				I.ParticleFactor = f;
			}, new ToolTip(PerformancePanel._locFile.Get("Setting_ParticleFactor_Tip", "Decrease the number of particles used in particle systems.", true), 200f)));
			// The upper number is MAX_NB_PARTICLE_EMITTER_REGULATION. Per the tooltip, leaving the
			// value at that maximum turns regulation off. The active emitter count in the label is
			// read from MPerformance.NbParticlesManagerThisFrame once, when Build formats the
			// string.
			decreaseTable.AddInterpretter<SubjectiveFloatClampedWithBar<MPerformance>>(SubjectiveFloatClampedWithBar<MPerformance>.Quick(this._focus, 10f, MAX_NB_PARTICLE_EMITTER_REGULATION, 1f, M.m<MPerformance>((MPerformance I) => I.ParticleEmittersNumber), PerformancePanel._locFile.Get("Setting_ParticleEmittersNumber", "Auto-regulate particles emitters {0}", true) + PerformancePanel._locFile.Format("Setting_ParticleEmittersNumber_Total", " (active particle emitters: {0})", new object[]
			{
				MPerformance.NbParticlesManagerThisFrame
			}), delegate(MPerformance I, float i)
			{
				// The slider yields a float, so the value is rounded and cast because
				// ParticleEmittersNumber takes an int.
				I.ParticleEmittersNumber = (int)Rounding.R0(i);
			}, new ToolTip(PerformancePanel._locFile.Get("Setting_ParticleEmittersNumber_Tip", "Will auto-regulate the particles emitters (if there are more particles emitters than this number, they will emit less particles than normal), max value means no regulation", true), 200f)));
			// Same layout as the decrease table, holding the two frame-rate thresholds.
			ScreenSegmentTable increaseTable = CreateTableSegment(2, 10);
			increaseTable.NameWhereApplicable = PerformancePanel._locFile.Get("Section_IncreaseForBetterPerformance", "Increase these for better performance...", true);
			increaseTable.BackgroundStyleWhereApplicable = ConsoleStyles.Instance.Styles.Segments.OptionalSegmentDarkBackgroundWithHeader.Style;
			increaseTable.SqueezeTable = false;
			increaseTable.SpaceAbove = 20f;
			increaseTable.SpaceBelow = 20f;
			// The middle-anchored bar takes one more number than the plain bar: 20 here and 40 for
			// the minimum FPS row. These rows set the degraded-mode entry rate and the rate below
			// which the game slows time.
			increaseTable.AddInterpretter<SubjectiveFloatClampedWithBarFromMiddle<MPerformance>>(SubjectiveFloatClampedWithBarFromMiddle<MPerformance>.Quick(this._focus, 0f, 60f, 5f, 20f, M.m<MPerformance>((MPerformance I) => Rounding.R0(I.DegradedEnterFPS)), PerformancePanel._locFile.Get("Setting_DegradedMode", "Degraded mode FPS {0} Hz", true), delegate(MPerformance I, float f)
			{
				I.DegradedEnterFPS = f;
			}, new ToolTip(PerformancePanel._locFile.Get("Setting_DegradedMode_Tip", "The frame rate below which degraded mode will be entered.", true), 200f)));
			increaseTable.AddInterpretter<SubjectiveFloatClampedWithBarFromMiddle<MPerformance>>(SubjectiveFloatClampedWithBarFromMiddle<MPerformance>.Quick(this._focus, 0f, 50f, 1f, 40f, M.m<MPerformance>((MPerformance I) => Rounding.R0(I.DesiredMinimumFPS)), PerformancePanel._locFile.Get("Setting_MinFPS", "Desired minimum FPS {0} Hz", true), delegate(MPerformance I, float f)
			{
				I.DesiredMinimumFPS = f;
			}, new ToolTip(PerformancePanel._locFile.Get("Setting_MinFPS_Tip", "The frame rate below which the game will slow the speed of time in order to maintain the FPS.", true), 200f)));
		}

		
				/// <summary>
				/// Static and shared by every panel. The static constructor sets it before Name or
				/// Build can read it.
				/// </summary>
				public static ILocFile _locFile;

		
		/// <summary>
		/// Public constant used as the upper end of the emitter slider.
		/// </summary>
		public const int MAX_NB_PARTICLE_EMITTER_REGULATION = 100;

		static PerformancePanel()
		{
			PerformancePanel._locFile = Loc.GetFile("Options_Performance");
		}
	}
}

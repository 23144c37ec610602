/*
 * Builds a graphics options screen for an MAdvGraphics settings object by laying out six table
 * segments in a fixed order: resolutions, presets, quality levels, advanced options, bloom and GPU
 * water. Most controls read and write properties on the shared _focus object through getter and
 * setter lambdas. The resolution, fullscreen and quality controls work on Unity's Screen and
 * QualitySettings directly instead. Presets overwrite several focus fields at once, then call
 * __RebuildMaterials and set a Unity quality level. The bloom and GPU water sections are shown
 * only while conditions on _focus hold, so toggles in the advanced section decide whether those
 * sections appear.
 */
using System;
using System.Linq;
using SeltaVel.Core;
using SeltaVel.Core.Timing;
using SeltaVel.Core.Types;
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
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Layouts.DropDowns;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Examples.OptionsMenu
{
	public class AdvGraphicsPanel : SuperScreen<MAdvGraphics>
	{
		/// <summary>
		/// Static, so every panel instance shares one file loaded at type initialisation. Every
		/// lookup below passes a key plus the English text written beside it.
		/// </summary>
		public static ILocFile _locFile = Loc.GetFile("Options_AdvGraphics");

		public AdvGraphicsPanel(ConsoleWindow window, MAdvGraphics focus) : base(window, focus)
		{
			
		}

		/// <summary>
		/// Expression-bodied, so each read builds a new Content and ToolTip and repeats the two
		/// lookups.
		/// </summary>
		public override Content Name => new Content(_locFile.Get("SpecialName", "Graphics"), new ToolTip(_locFile.Get("SpecialDescription", "Change graphical options"), 200f));

		/// <summary>
		/// Each helper creates and fills its own table segment, and this call order is the order in
		/// which the segments are created.
		/// </summary>
		public override void Build()
		{
			Resolutions();

			DisplayPresets();
			
			QualityOptions();

			AdvancedOptions();

			BloomSettings();

			GpuWaterSettings();
		}

		/// <summary>
		/// Shared gap used for SpaceBelow by most sections and for SpaceAbove by the resolutions
		/// section. The bloom section uses a fixed 20 instead.
		/// </summary>
		private float _spacing = 40f;

		private void GpuWaterSettings()
		{
			// The items passed to SetItems map each label to a ReflectionType value, in the order
			// listed.
			DropDownMenuAlt<ReflectionType> item = new DropDownMenuAlt<ReflectionType>();

			item.SetItems(new DropDownMenuAltItem<ReflectionType>
			{
				Name = _locFile.Get("Setting_NoWaterReflections", "No water reflections"),
				ObjectForAction = ReflectionType.None,
				ToolTip = _locFile.Get("Setting_NoWaterReflections_Tip", "Disable water reflections to improve performance")

			}, new DropDownMenuAltItem<ReflectionType>
			{
				Name = _locFile.Get("Setting_ScreenSpaceWaterReflections", "Screen space water reflections"),
				ObjectForAction = ReflectionType.ScreenSpace,
				ToolTip = _locFile.Get("Setting_ScreenSpaceWaterReflections_Tip", "Use SSR for water reflections. These look consistent on ships but don't reflect the sky or land very well.")

			}, new DropDownMenuAltItem<ReflectionType>
			{
				Name = _locFile.Get("Setting_PlanarWaterReflections", "Planar reflections on the  water"),
				ObjectForAction = ReflectionType.Planar,
				ToolTip = _locFile.Get("Setting_PlanarWaterReflections_Tip", "Use planar reflections for the water. These are quite graphically complex.")

			});

			var _graphicTable = CreateTableSegment(2, 2);
			_graphicTable.SqueezeTable = false;
			_graphicTable.NameWhereApplicable = _locFile.Get("Section_GPUWaterOptions", "GPU water options");
			_graphicTable.SpaceBelow = _spacing;
			_graphicTable.BackgroundStyleWhereApplicable = ConsoleStyles.Instance.Styles.Segments.OptionalSegmentDarkBackgroundWithHeader.Style;
			// The lambda runs against the current focus state, so this section hides whenever
			// ForceCpuOcean is true. The GPU ocean toggle in the advanced section writes
			// ForceCpuOcean = !b, so unticking it hides this section.
			_graphicTable.SetConditionalDisplay(() => !_focus.ForceCpuOcean);

			_graphicTable.AddInterpretter(SubjectiveToggle<MAdvGraphics>.Quick(_focus, _locFile.Get("Setting_RenderShoreFoam", "Render shore foam"), new ToolTip(_locFile.Get("Setting_RenderShoreFoam_Tip", "Render shallow crashing water around the shore"), 200f), (I, b) => I.RenderShoreFx = b, I => I.RenderShoreFx));

			// The first lambda marks an item as selected when it equals WaterReflectionType. The
			// second writes the chosen item back, so exactly one entry matches at a time.
			_graphicTable.AddInterpretter(new DropDown<MAdvGraphics, ReflectionType>(_focus, item, (I, r) => I.WaterReflectionType == r, (I, r) => I.WaterReflectionType = r));

			// Slider from 0.1 to 1 in steps of 0.05, so the density cannot reach zero. The {0} in
			// the label receives the value, and _mid is assigned on the returned control after
			// Quick builds it.
			_graphicTable.AddInterpretter(SubjectiveFloatClampedWithNub<MAdvGraphics>.Quick(_focus, 0.1f, 1f, 0.05f, M.m<MAdvGraphics>(I => I.GpuWaterVertexDensity), _locFile.Get("Setting_VertexDensityFactor", "Vertex density factor {0}"), (I, f) => I.GpuWaterVertexDensity = f, new ToolTip(_locFile.Get("Setting_VertexDensityFactor_Tip", "Reduce or increase the number of verts in the water. Lower values will yield higher performance. Keep this as low as possible."), 200f)))._mid = M.m<MAdvGraphics>(.2f);

			// Same slider pattern as the density control, ranging from 0 to 10. Zero is allowed
			// here, unlike the density slider.
			_graphicTable.AddInterpretter(SubjectiveFloatClampedWithNub<MAdvGraphics>.Quick(_focus, 0f, 10f, 0.05f, M.m<MAdvGraphics>(I => I.ClarityFactor), _locFile.Get("Setting_ClarityFactor", "Clarity factor {0}"), (I, f) => I.ClarityFactor = f, new ToolTip(_locFile.Get("Setting_ClarityFactor_Tip", "Changes the view distance through the water."), 200f)))._mid = M.m<MAdvGraphics>(1f);
		}

		private void BloomSettings()
		{
			var _objectTable = CreateTableSegment(2, 1);
			_objectTable.SqueezeTable = false;
			_objectTable.NameWhereApplicable = _locFile.Get("Section_BloomOptions", "Bloom options");
			_objectTable.SpaceBelow = 20f;
			_objectTable.BackgroundStyleWhereApplicable = ConsoleStyles.Instance.Styles.Segments.OptionalSegmentDarkBackgroundWithHeader.Style;
			// Visible only while UseBloom is true. The Enable bloom toggle in the advanced section
			// therefore shows and hides these two sliders.
			_objectTable.SetConditionalDisplay(() => _focus.UseBloom);
			
			// Ranges from 0 to 2 in steps of 0.05, with _mid set to 1 on the returned control.
			_objectTable.AddInterpretter(SubjectiveFloatClampedWithNub<MAdvGraphics>.Quick(_focus, 0f, 2f, 0.05f, M.m<MAdvGraphics>(I => I.BloomIntensityFactor), _locFile.Get("Setting_BloomIntensityFactor", "Bloom intensity factor {0}"), (I, f) => I.BloomIntensityFactor = f, new ToolTip(_locFile.Get("Setting_BloomIntensityFactor_Tip", "Reduce or increase the bloom intensity"), 200f)))._mid = M.m<MAdvGraphics>(1f);

			// Uses a wider range, 0 to 4, than the intensity slider, with _mid set to 1.3.
			_objectTable.AddInterpretter(SubjectiveFloatClampedWithNub<MAdvGraphics>.Quick(_focus, 0f, 4f, 0.05f, M.m<MAdvGraphics>(I => I.BloomThresholdFactor), _locFile.Get("Setting_BloomThresholdFactor", "Bloom threshold factor {0}"), (I, f) => I.BloomThresholdFactor = f, new ToolTip(_locFile.Get("Setting_BloomThresholdFactor_Tip", "Reduce or increase the bloom threshold. Light below the threshold will not bloom."), 200f)))._mid = M.m<MAdvGraphics>(1.3f);
		}

		private void AdvancedOptions()
		{
			// Items map to ReflectionProbeType values. The presets also set this same field
			// directly.
			DropDownMenuAlt<ReflectionProbeType> item = new DropDownMenuAlt<ReflectionProbeType>();

			item.SetItems(new DropDownMenuAltItem<ReflectionProbeType>
			{
				Name = _locFile.Get("Setting_NoReflectionProbe", "No reflection probe"),
				ObjectForAction = ReflectionProbeType.None,
				ToolTip = _locFile.Get("Setting_NoReflectionProbe_Tip", "Disable the reflection probe entirely- you will not see reflections of the environment in shiny blocks.")

			}, new DropDownMenuAltItem<ReflectionProbeType>
			{
				Name = _locFile.Get("Setting_InfreqProbeUpdates", "Infreqent reflection probe updates"),
				ObjectForAction = ReflectionProbeType.InfrequetUpdates,
				ToolTip = _locFile.Get("Setting_InfreqProbeUpdates_Tip", "Reflections in shiny blocks will update infrequently, and you'll just see the environment, not other parts of the vehicle in the reflection")

			}, new DropDownMenuAltItem<ReflectionProbeType>
			{
				Name = _locFile.Get("Setting_FullReflectionProbe", "Full reflection probe"),
				ObjectForAction = ReflectionProbeType.Full,
				ToolTip = _locFile.Get("Setting_FullReflectionProbe_Tip", "A refletion probe will be used to make shiny blocks reflect their surroundings. This is graphically demanding.")

			});

			var _advTable = CreateTableSegment(2, 10);
			_advTable.SqueezeTable = false;
			_advTable.SpaceBelow = _spacing;
			_advTable.BackgroundStyleWhereApplicable = ConsoleStyles.Instance.Styles.Segments.OptionalSegmentDarkBackgroundWithHeader.Style;
			_advTable.NameWhereApplicable = _locFile.Get("Section_Advanced", "Advanced options");

			_advTable.AddInterpretter(SubjectiveToggle<MAdvGraphics>.Quick(_focus, _locFile.Get("Setting_EnableAmbientOcc", "Enable ambient occlusion"), new ToolTip(_locFile.Get("Setting_EnableAmbientOcc_Tip", "Enable ambient occlusion"), 200f), (i, b) => i.UseAmbientOcclusion = b, i => i.UseAmbientOcclusion));
			_advTable.AddInterpretter(SubjectiveToggle<MAdvGraphics>.Quick(_focus, _locFile.Get("Setting_EnableBloom", "Enable bloom"), new ToolTip(_locFile.Get("Setting_EnableBloom_Tip", "Enable bloom"), 200f), (i, b) => i.UseBloom = b, i => i.UseBloom));
			// EdgeDetection is an enum rather than a bool. Ticking writes Enable and unticking
			// writes Disable, and the getter shows any value other than Enable as off.
			_advTable.AddInterpretter(SubjectiveToggle<MAdvGraphics>.Quick(_focus, _locFile.Get("Setting_EnableEdgeDetection", "Enable Edge Detection"), new ToolTip(_locFile.Get("Setting_EdgeDetection_Tip", "Enable Edge Detection post processing effect"), 200f), (i, b) => i.EdgeDetection = b ? EdgeDetectionType.Enable : EdgeDetectionType.Disable, i => i.EdgeDetection == EdgeDetectionType.Enable));
			
			_advTable.AddInterpretter(SubjectiveToggle<MAdvGraphics>.Quick(_focus, _locFile.Get("Setting_ExtraShadows", "Enable extra shadow creators"), new ToolTip(_locFile.Get("Setting_ExtraShadows_Tip", "Allow vehicle lights to cast shadows?"), 200f), (i, b) => i.ExtraShadows = b, i => i.ExtraShadows));

			// Evaluated once, when Build runs, so the choice between a warning line and a toggle
			// follows the network state at that moment. In a client or server session the ocean
			// type cannot be changed from here.
			if (Net.IsClient || Net.IsServer)
			{
				_advTable.AddInterpretter(StringDisplay.Quick(_locFile.Get("Warning_CannotChangeOceanInMP", "You cannot change the ocean type in a multiplayer game. All clients use the same water type as the host.")));
			}
			else
			{
				// Inverted binding: the box reads as ticked when ForceCpuOcean is false, and
				// ticking it writes ForceCpuOcean = false. For example, ticking it also makes the
				// GPU water section visible again.
				_advTable.AddInterpretter(SubjectiveToggle<MAdvGraphics>.Quick(_focus, _locFile.Get("Setting_EnableGPUOcean", "Enable GPU ocean"), new ToolTip(_locFile.Get("Setting_EnableGPUOcean_Tip", "Disable to force the use of the pre 2.2.0 ocean. This puts more pressure on the CPU but less on the GPU. It's generally better for low end machines. It has no reflections and cannot produce large waves."), 200f), (i, b) => i.ForceCpuOcean = !b, (i) => !i.ForceCpuOcean));
			}

			// Inverted on ForceSimpleShaders, like the ocean toggle.
			_advTable.AddInterpretter(SubjectiveToggle<MAdvGraphics>.Quick(_focus, _locFile.Get("Setting_EnablePBR", "Enable PBR shaders"), new ToolTip(_locFile.Get("Setting_EnablePBR_Tip", "Disabling this pushes the vehicle block shaders back into the dark ages. Don't do it unless your computer is a potatoe or you like to add 100K blocks to your vehicles."), 200f), (I, b) =>
			{
				// The flag is written before the material rebuild is requested. A new GameEvents
				// instance is created for each call.
				I.ForceSimpleShaders = !b;

				new GameEvents().__RebuildMaterials();
			}, (i) => !i.ForceSimpleShaders));

			// Same selection pattern as the water reflection drop-down, bound to
			// ReflectionProbeType.
			_advTable.AddInterpretter(new DropDown<MAdvGraphics, ReflectionProbeType>(_focus, item, (I, r) => I.ReflectionProbeType == r, (I, r) => I.ReflectionProbeType = r));
			
			_advTable.AddInterpretter(SubjectiveToggle<MAdvGraphics>.Quick(_focus, _locFile.Get("Setting_EnablePostProcessing", "Enable color post process"), new ToolTip(_locFile.Get("Setting_EnablePostProcessing_Tip", "Enable a color amplifcation post processing method"), 200f), (i, b) => i.UseColorPostProcess = b, i => i.UseColorPostProcess));

			_advTable.AddInterpretter(SubjectiveToggle<MAdvGraphics>.Quick(_focus, _locFile.Get("Setting_HeadTorch", "Enable head torch"), new ToolTip(_locFile.Get("Setting_HeadTorch_Tip", "Enable a camera mounted 'head torch'. This option is toggleable at any time using the default command of shift+L"), 200f), (i, b) => i.EnableHeadTorch = b, i => i.EnableHeadTorch));
			
			// The three intensity sliders below each range from 0 up to 5 or 10 in steps of 0.05,
			// with _mid set to 2.
			_advTable.AddInterpretter(SubjectiveFloatClampedWithNub<MAdvGraphics>.Quick(_focus, 0f, 5f, 0.05f, M.m<MAdvGraphics>(I => I.ReflectionProbeIntensity), _locFile.Get("Setting_ReflectionIntensityFactor", "Reflection intensity factor {0}"), (i, f) => i.ReflectionProbeIntensity = f, new ToolTip(_locFile.Get("Setting_ReflectionIntensityFactor_Tip", "Reduce or increase the intensity of the reflections. We find 2 to be a good factor."), 200f)))._mid = M.m<MAdvGraphics>(2f);

			_advTable.AddInterpretter(SubjectiveFloatClampedWithNub<MAdvGraphics>.Quick(_focus, 0f, 5f, 0.05f, M.m<MAdvGraphics>(I => I.LightIntensityFactor), _locFile.Get("Setting_AmbientLightIntensityFactor", "Ambient light intensity factor {0}"), (i, f) => i.LightIntensityFactor = f, new ToolTip(_locFile.Get("Setting_AmbientIntensityFactor_Tip", "Reduce or increase the brightness of the ambient lighting. We find 2 to be a good factor."), 200f)))._mid = M.m<MAdvGraphics>(2f);

			_advTable.AddInterpretter(SubjectiveFloatClampedWithNub<MAdvGraphics>.Quick(_focus, 0f, 10f, 0.05f, M.m<MAdvGraphics>(I => I.SunIntensityFactor), _locFile.Get("Setting_SunIntensityFactor", "Sun intensity factor {0}"), (i, f) => i.SunIntensityFactor = f, new ToolTip(_locFile.Get("Setting_SunIntensityFactor_Tip", "Reduce or increase the brightness of the sun lighting. We find 2 to be a good factor."), 200f)))._mid = M.m<MAdvGraphics>(2f);
		}

		private void Resolutions()
		{
			// Holds one toggle per distinct resolution plus a final fullscreen toggle.
			var _objectTable = CreateTableSegment(3, 60);
			_objectTable.SpaceAbove = _spacing;
			_objectTable.SpaceBelow = _spacing;
			_objectTable.BackgroundStyleWhereApplicable = ConsoleStyles.Instance.Styles.Segments.OptionalSegmentDarkBackgroundWithHeader.Style;
			_objectTable.NameWhereApplicable = _locFile.Get("Section_Resolutions", "Resolutions");


			// Keeps only modes at least 1280 wide. The full list is kept alongside the distinct
			// sizes because it still carries the refresh rates used in the labels.
			var Res = Screen.resolutions.Where(t => t.width >= 1280).ToList();

			// Collapses modes that differ only in refresh rate, relying on Vector2i equality. For
			// example, 1920x1080 at 60 Hz and at 144 Hz become one entry. If no mode is 1280 wide
			// or more, no resolution toggles are added.
			var distinctRes = Res.Select(t => new Vector2i(t.width, t.height)).Distinct().ToArray();

			for (var index = 0; index < distinctRes.Length; index++)
			{
				var resolution = distinctRes[index];

				// The label shows the highest refresh rate among modes of this size. For example,
				// 60 and 144 give "@ 144 Hz". Max always has input because each size came from
				// Res. The last lambda marks the toggle as on only when it matches the current
				// Screen width and height.
				_objectTable.AddInterpretter(new SubjectiveToggle<Vector2i>(resolution, M.mEvalOnce<Vector2i>(I => _locFile.Format("Setting_Resolution", "{0} x {1} @ {2} Hz", I.x, I.y, Res.Where(t => t.width == I.x && t.height == I.y).Select(t => t.refreshRate).Max())), M.mEvalOnce<Vector2i>(I => new ToolTip(_locFile.Format("Setting_Resolution_Tip", "Select a resolution of {0} x {1}", I.x, I.y), 200f)), (I, b) =>
				{
					// Ignores b and keeps the current fullscreen state. Clicking the toggle for
					// the current size just sets the same resolution again.
					Screen.SetResolution(I.x, I.y, Screen.fullScreen);
				}, (I, b) => _locFile.Format("String_SwitchRes", "Switch from {0}x{1} to {2}", Screen.width, Screen.height, I.ToString()), I => Screen.height == I.y && Screen.width == I.x));
			}

			// The action flips Screen.fullScreen whatever b is, and the displayed state is read
			// back from Screen.fullScreen.
			_objectTable.AddInterpretter(new Toggle(M.m(_locFile.Get("Setting_ToggleFullscreen", "Toggle <<Fullscreen>>")), M.m(new ToolTip(_locFile.Get("Setting_ToggleFullscreen_Tip", "Enable full screen"), 200f)), b =>
			{
				Screen.fullScreen = !Screen.fullScreen;
			}, b => _locFile.Get("Setting_ToggleFullscreen_Desc", "Toggle full screen on and off"), () => Screen.fullScreen, _locFile.Get("String_Fullscreen", "fullscreen")));
		}


		private void DisplayPresets()
		{
			// One row of four buttons, from lightest to heaviest. Each preset ends by setting
			// quality level 0, 1, 2 or 3, matching the indices of the quality toggles.
			var _objectTable = CreateTableSegment(4, 1);
			_objectTable.SqueezeTable = false;
			_objectTable.SpaceBelow = _spacing;
			_objectTable.BackgroundStyleWhereApplicable = ConsoleStyles.Instance.Styles.Segments.OptionalSegmentDarkBackgroundWithHeader.Style;
			_objectTable.NameWhereApplicable = _locFile.Get("Section_Presets", "Presets");
			
			// Forces the CPU ocean and simple shaders and turns off the listed effects. It leaves
			// WaterReflectionType unchanged, and the GPU water section that edits it is hidden
			// while ForceCpuOcean is true.
			_objectTable.AddInterpretter(SubjectiveButton<MAdvGraphics>.Quick(_focus, _locFile.Get("Preset_BoostPerformance", "Boost my performance"), new ToolTip(_locFile.Get("Prset_BoostPerformance_Tip", "Massively simplify for old hardware or very complex builds / battles"), 200f), (t) =>
			{
				t.ForceCpuOcean = true;
				t.ForceSimpleShaders = true;
				t.UseBloom = false;
				t.UseColorPostProcess = false;
				t.UseAmbientOcclusion = false;
				t.ReflectionProbeType = ReflectionProbeType.None;
				t.ExtraShadows = false;

				// Called after all fields are written, then the quality level is set.
				new GameEvents().__RebuildMaterials();
				QualitySettings.SetQualityLevel(0);
			}));

			_objectTable.AddInterpretter(SubjectiveButton<MAdvGraphics>.Quick(_focus, _locFile.Get("Preset_Simple", "Simple"), new ToolTip(_locFile.Get("Preset_Simple_Tip", "Simplify graphics to allow for bigger builds / battles."), 200f), (t) =>
			{
				// Unlike the performance preset, this keeps the GPU ocean and PBR shaders but
				// turns water reflections off.
				t.ForceCpuOcean = false;
				t.WaterReflectionType = ReflectionType.None;
				t.ForceSimpleShaders = false;
				t.UseBloom = false;
				t.UseColorPostProcess = false;
				t.UseAmbientOcclusion = false;
				t.ReflectionProbeType = ReflectionProbeType.None;
				t.ExtraShadows = false;

				new GameEvents().__RebuildMaterials();
				QualitySettings.SetQualityLevel(1);
			}));

			_objectTable.AddInterpretter(SubjectiveButton<MAdvGraphics>.Quick(_focus, _locFile.Get("Preset_Mid", "Mid"), new ToolTip(_locFile.Get("Preset_Mid_Tip", "Add a bit of visual flare"), 200f), (t) =>
			{
				// Turns most effects on, with screen space water reflections and infrequent probe
				// updates. Extra shadows stay off.
				t.ForceCpuOcean = false;
				t.WaterReflectionType = ReflectionType.ScreenSpace;
				t.ForceSimpleShaders = false;
				t.UseBloom = true;
				t.UseColorPostProcess = true;
				t.UseAmbientOcclusion = true;
				t.ReflectionProbeType = ReflectionProbeType.InfrequetUpdates;
				t.ExtraShadows = false;

				new GameEvents().__RebuildMaterials();
				QualitySettings.SetQualityLevel(2);
			}));

			_objectTable.AddInterpretter(SubjectiveButton<MAdvGraphics>.Quick(_focus, _locFile.Get("Preset_Max", "Maximum quality"), new ToolTip(_locFile.Get("Preset_Max_Tip", "Use all graphical options- framerate will suffer."), 200f), (t) =>
			{
				// Turns on every field the presets touch, and is the only preset that enables
				// extra shadows.
				t.ForceCpuOcean = false;
				t.WaterReflectionType = ReflectionType.Planar;
				t.ForceSimpleShaders = false;
				t.UseBloom = true;
				t.UseColorPostProcess = true;
				t.UseAmbientOcclusion = true;
				t.ReflectionProbeType = ReflectionProbeType.Full;
				t.ExtraShadows = true;

				new GameEvents().__RebuildMaterials();
				QualitySettings.SetQualityLevel(3);
			}));
		}
		
		/// <summary>
		/// Four toggles, each tied to one Unity quality level index from 0 to 3. Each setter
		/// ignores b and sets its own level. Each getter compares against GetQualityLevel, so
		/// exactly one toggle shows as on when the level is between 0 and 3.
		/// </summary>
		private void QualityOptions()
		{
			var _objectTable = CreateTableSegment(4, 1);
			_objectTable.SqueezeTable = false;
			_objectTable.BackgroundStyleWhereApplicable = ConsoleStyles.Instance.Styles.Segments.OptionalSegmentDarkBackgroundWithHeader.Style;
			_objectTable.NameWhereApplicable = _locFile.Get("Section_Quality", "Quality options");
			_objectTable.SpaceBelow = _spacing;


			// The int passed first is the toggle's subject, so the lambdas receive it as I.
			_objectTable.AddInterpretter(SubjectiveToggle<int>.Quick(0, _locFile.Get("Setting_HalfRes", "Half texture resolution"), new ToolTip(_locFile.Get("Setting_HalfRes_Tip", "Simplest graphics option. Uses half texture resolution"), 200f), (I, b) => QualitySettings.SetQualityLevel(I), (I) => QualitySettings.GetQualityLevel() == I));

			_objectTable.AddInterpretter(SubjectiveToggle<int>.Quick(1, _locFile.Get("Setting_Simple", "Simple"), new ToolTip(_locFile.Get("Setting_Simple_Tip", "Simple settings but full texture resolution"), 200f), (I, b) => QualitySettings.SetQualityLevel(I), (I) => QualitySettings.GetQualityLevel() == I));

			_objectTable.AddInterpretter(SubjectiveToggle<int>.Quick(2, _locFile.Get("Setting_Full", "Full"), new ToolTip(_locFile.Get("Setting_Full_Tip", "Full settings.. but minus shadows"), 200f), (I, b) => QualitySettings.SetQualityLevel(I), (I) => QualitySettings.GetQualityLevel() == I));

			// Same index as the Maximum quality preset, which also sets level 3.
			_objectTable.AddInterpretter(SubjectiveToggle<int>.Quick(3, _locFile.Get("Setting_FullShadows", "Full with shadows"), new ToolTip(_locFile.Get("Setting_FullShadows_Tip", "Full settings.. and with shadows"), 200f), (I, b) => QualitySettings.SetQualityLevel(I), (I) => QualitySettings.GetQualityLevel() == I));
		}
	}
}

/*
 * Drives the option menus through the harness, then checks profile modules, Unity settings and the
 * profile saved on disk. Later tests call the key map and the game-constant stages directly.
 * Module<T> reads from the shared ProfileManager.Instance, so changes carry over into other tests,
 * and several tests undo what they changed. A new ProfileManager reads the saved profile back, and
 * that is how saving is checked.
 */
using System.IO;
using System.Linq;
using SeltaVel.Core.Constants;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles.Styles;
using UiPlayer;
using UnityEngine;
using Xunit;

namespace SeltaVel.Tests
{
    /// <summary>The options menus, graphics, style, key mapping and game-constant editing as the example runs them; then the profile, key map and stage rules.</summary>
    public class OptionsMenuTests : PlayerTests
    {
        /// <summary>
        /// Asks the current instance on every call and never caches the module.
        /// </summary>
        private static T Module<T>() where T : class, new() => ProfileManager.Instance.GetModule<T>();

        /// <summary>Clicks the nth control drawn with this text (where several share it).</summary>
        private static void ClickNth(string text, int n)
        {
            // Clicks the centre of VisibleRect, because a label shared by several controls can't
            // be named in a "click" line.
            var rect = StandIn.Drawn.Where(t => t.Text == text).ElementAt(n).VisibleRect;
            Run($"clickat {rect.center.x} {rect.center.y}");
        }

        [Fact]
        public void FsOptions_EachKindOfChangeSetsTheModuleAndClosingSavesTheProfile()
        {
            // Time starts unfixed, so the Constant time click below turns it on.
            Module<MEnvironmentOptions>().IsTimeFixed = false;
            Open("options");
            Run("click Performance", "drag Low LOD distance 0");
            Assert.Equal(0f, Module<MPerformance>().LowLodDistance);
            // The field is found by its current value. Two Backspaces clear it, 99 is typed, and
            // the module ends at 60, the field's upper bound.
            Run($"click {Module<MPerformance>().DegradedEnterFPS}", "key Backspace", "key Backspace", "type 99", "key Return");
            Assert.Equal(60f, Module<MPerformance>().DegradedEnterFPS);

            Run("click Environment", "click Constant time");
            Assert.True(Module<MEnvironmentOptions>().IsTimeFixed && Drawn("Fixed time: 12"));
            Run("click Graphics", "click reflection probe", "click Full reflection probe");
            Assert.Equal(ReflectionProbeType.Full, Module<MAdvGraphics>().ReflectionProbeType);
            Run("click Sound");
            // The hashtag field has no text of its own, so the click goes 4 pixels past the
            // label's right edge.
            var label = StandIn.Find("Song hashtags").Rect;
            Run($"clickat {label.xMax + 4} {label.center.y}", "type #dwg");
            Assert.EndsWith("#dwg", Module<MAudio>().SongHashTags);

            Run("click View & Control");
            Assert.True(Drawn("Invert mouse vertical axis"));
            Run("click Vehicle Info", "click Speed");
            Assert.False(Module<MVehicleInfo>().Speed);

            // Closing with X saves, and the new ProfileManager reads the saved profile, so these
            // values show the write.
            Run("click X");
            var restarted = new ProfileManager();
            Assert.Equal(0f, restarted.GetModule<MPerformance>().LowLodDistance);
            Assert.Equal(ReflectionProbeType.Full, restarted.GetModule<MAdvGraphics>().ReflectionProbeType);
            Assert.EndsWith("#dwg", restarted.GetModule<MAudio>().SongHashTags);
        }

        [Fact]
        public void FtdOptions_AutosavesDeletedAndBuildTabNamesTheToggleKey()
        {
            var autosaves = Get.ProfilePaths.ConstructAutosavesDir();
            // 3 << 20 is 3,145,728 bytes, which leaves the autosave folder non-empty before the
            // delete.
            File.WriteAllBytes(Path.Combine(autosaves.FullName, "boat.blueprint"), new byte[3 << 20]);
            Open("optionsftd");
            Run("click Misc.");
            Run("click Delete autosaves");
            Assert.Empty(autosaves.GetFiles());
            // Once no autosaves are left, the Delete autosaves button isn't drawn.
            Assert.DoesNotContain(StandIn.Drawn, t => t.Text.Contains("Delete autosaves"));

            Run("click Build Options");
            // The label names whatever key the key map holds for the quick toggle, so the check
            // follows any remapping.
            Assert.True(Drawn($"Build style (press {Module<FtdKeyMap>().GetKeyDef(KeyInputsFtd.KeyMapQuickToggle37)} to toggle)"));
            Run("click Mouse based");
            Assert.True(Module<MBuild_Ftd>().SimpleBuildMode);
            Assert.False(Drawn("Key controls:"));
            // Key based puts the shared module back.
            Run("click Key based");
        }

        [Fact]
        public void Graphics_ResolutionQualityPresetAndBloomTable()
        {
            Open("options");
            Run("click 1600 x 900");
            // Resolution buttons set Screen.width directly, and 1920 x 1080 then restores it.
            Assert.Equal(1600, Screen.width);
            Run("click 1920 x 1080");
            // Half texture resolution gives quality level 0. Maximum quality gives level 3 with
            // extra shadows and planar water reflection.
            Run("click Half texture resolution");
            Assert.Equal(0, QualitySettings.GetQualityLevel());
            Run("click Maximum quality");
            Assert.Equal(3, QualitySettings.GetQualityLevel());
            Assert.True(Module<MAdvGraphics>().ExtraShadows && Module<MAdvGraphics>().WaterReflectionType == ReflectionType.Planar);
            Assert.True(Drawn("Bloom options"));
            // Bloom was on, so this click turns it off and hides its options.
            Run("click Enable bloom");
            Assert.False(Module<MAdvGraphics>().UseBloom || Drawn("Bloom options"));
        }

        [Fact]
        public void Style_FontSizeRestylesAtOnceColourPickChangesIconsResetRestores()
        {
            Open("options");
            Run("click UI");
            var height = StandIn.Find("Graphics").Rect.height;
            // The font size drag restyles by the next frame, and the Graphics tab grows taller.
            Run("drag Font size 1700", "frames 1");
            Assert.True(StandIn.Find("Graphics").Rect.height > height);

            Run("click Border color", "drag Red 0", "click Apply");
            // The border colour is written into the slider centre-marker texture, so with red at 0
            // the pixel's red channel is 0.
            var marker = ((IConsoleStyles)ConsoleStyles.Instance).PlayerAdjustedResources.Sliders.CentreMarker.Normal;
            Assert.Equal(0f, marker.GetPixel(1, 1).r, 2);
            // Reset icons restores the default border colour and font size 14. The second Reset at
            // the end puts the button choice back for other tests.
            Run("click Reset icons");
            Assert.Equal(new IconSetParameters().BorderColor.ToColor(), Module<MUi>().IconParameters.BorderColor.ToColor());
            Assert.Equal(14, Module<MUi>().UiOverrides.FontSize);
            Run("click Standard button [DEFAULT]", "click Square button");
            Assert.NotEqual(Module<MUi>().IconParameters.Button.DefaultChoice, Module<MUi>().IconParameters.Button.CurrentChoice);
            Run("click Reset icons");
        }

        [Fact]
        public void KeyMapping_BindsConfirmsEscapeAndRevertsOrResets()
        {
            Open("options");
            Run("click Key mapping", "click Jump", "key J");
            Assert.Equal(KeyCode.J, Module<FsKeyMap>().GetKeyDef(KeyInputs.Jump).Key);
            // Escape needs confirmation before it is bound. Yes assigns it and shows the key in
            // cyan italics.
            Run("click Map <", "key Escape");
            Assert.Contains(StandIn.Drawn, t => t.Text.StartsWith("Do you want to assign"));
            Run("click Yes");
            Assert.Equal(KeyCode.Escape, Module<FsKeyMap>().GetKeyDef(KeyInputs.Map).Key);
            Assert.True(Drawn("Map <color=cyan><i>Escape</i></color>"));

            // Revert changes returns Jump to Space, its binding when the menu opened.
            Run("click Revert changes");
            Assert.Equal(KeyCode.Space, Module<FsKeyMap>().GetKeyDef(KeyInputs.Jump).Key);
            // Mouse0 also needs a Yes. Reset to defaults then puts Inventory back on I.
            Run("click Inventory", "key Mouse0", "click Yes", "click Reset to defaults");
            Assert.Equal(KeyCode.I, Module<FsKeyMap>().GetKeyDef(KeyInputs.Inventory).Key);

            // Escape closes the menu with Jump left on J. After reopening, Revert following a
            // reset gives J back, the binding held when the menu was reopened.
            Run("click Jump", "key J", "key Escape");
            Open("options");
            Run("click Key mapping", "click Reset to defaults", "click Revert changes");
            Assert.Equal(KeyCode.J, Module<FsKeyMap>().GetKeyDef(KeyInputs.Jump).Key);
        }

        [Fact]
        public void GameConfig_CurrentlyFollowsTheStagesPresetsAndReset()
        {
            Open("gameconfig");
            // The drag sets the slider to 5, but "currently" shows 0.5 until the override is
            // turned on.
            Run("drag Air drag factor 2000");
            Assert.True(Drawn("Air drag factor currently: <b>0.5</b>"));
            // The first of the identical checkboxes is air drag's, as the following check shows.
            ClickNth("Override default (if possible)", 0);
            Assert.True(Drawn("Air drag factor currently: <b>5</b>"));
            // Reset gives 0.4. The 2014 preset gives air drag 1 and damage 2, and the 2019 preset
            // gives air drag 0.4 and propulsion 0.6.
            Run("click Reset settings");
            Assert.True(Drawn("Air drag factor currently: <b>0.4</b>"));
            Run("click Neter settings (2014)");
            Assert.True(Drawn("Air drag factor currently: <b>1</b>") && Drawn("Damage factor currently: <b>2</b>"));
            Run("click Neter settings (2019)");
            Assert.True(Drawn("Air drag factor currently: <b>0.4</b>") && Drawn("Propulsion force factor currently: <b>0.6</b>"));
            ClickNth("Block further modification", 0);
            Assert.True(ConfigurableConstantsNow.Instance.Middle.AttributeDictionary.GetBase<AirDragFactorAttribute>().BlockModification);
            // Clearing both stages keeps this test's settings out of later tests.
            ConfigurableConstantsNow.Instance.Initial = ConfigurableConstantsNow.Instance.Middle = null;
        }

        [Fact]
        public void Profile_ModulesOfEveryShapeReadBackAsSaved()
        {
            // Sets modules of several shapes: a string, an enum, a game-config attribute with its
            // Modified flag, and a key binding with a modifier.
            Module<MPersistence>().SetDesignerDefaultConstructableName("Boats/Raft");
            Module<MVehicleAutosave>().Mode = AutosaveMode.Off;
            var damage = Module<MGameConfig>().Options.AttributeDictionary.GetBase<DamageFactorAttribute>();
            damage.Value = 3f;
            damage.Modified = true;
            Module<FtdKeyMap>().MapKey(KeyInputsFtd.ShowLog, KeyCode.F2, KeyMod.Shift);
            ProfileManager.Instance.SaveAll();

            var restarted = new ProfileManager();
            Assert.Equal("Boats/Raft", restarted.GetModule<MPersistence>().DesignerDefaultConstructableName);
            Assert.Equal(AutosaveMode.Off, restarted.GetModule<MVehicleAutosave>().Mode);
            var read = restarted.GetModule<MGameConfig>().Options.AttributeDictionary.GetBase(typeof(DamageFactorAttribute));
            Assert.True(read.Modified && read.Value == 3f);
            Assert.Equal(new KeyDef(KeyCode.F2, KeyMod.Shift), restarted.GetModule<FtdKeyMap>().GetKeyDef(KeyInputsFtd.ShowLog));
            // An untouched binding must come back as its default, Left Shift, after another
            // binding is saved.
            Assert.Equal(new KeyDef(KeyCode.LeftShift, KeyMod.None), restarted.GetModule<FtdKeyMap>().GetKeyDef(KeyInputsFtd.INCREASE_CAM_SPEED));
            // Resetting the shared key map keeps F2 with Shift out of other tests.
            Module<FtdKeyMap>().ResetToDefaults();
        }

        [Fact]
        public void KeyMap_RevertNeedsABackupRestoresItAndResetGivesTheDefaults()
        {
            var map = new FtdKeyMap();
            map.MapKey(KeyInputsFtd.ShowLog, KeyCode.F1, KeyMod.None);
            // With no backup taken, revert changes nothing and F1 stays.
            map.RevertToLastBackup();
            Assert.Equal(KeyCode.F1, map.GetKeyDef(KeyInputsFtd.ShowLog).Key);

            map.Backup();
            map.MapKey(KeyInputsFtd.ShowLog, KeyCode.F2, KeyMod.None);
            map.MapKey(KeyInputsFtd.SpecialResView, KeyCode.F3, KeyMod.None);
            // Revert returns every binding to the backup. SpecialResView, changed only after the
            // backup, goes back to its default Control+R.
            map.RevertToLastBackup();
            Assert.Equal(KeyCode.F1, map.GetKeyDef(KeyInputsFtd.ShowLog).Key);
            Assert.Equal(new KeyDef(KeyCode.R, KeyMod.Control), map.GetKeyDef(KeyInputsFtd.SpecialResView));

            // After ClearBackup, revert is again a no-op.
            map.ClearBackup();
            map.MapKey(KeyInputsFtd.ShowLog, KeyCode.F4, KeyMod.None);
            map.RevertToLastBackup();
            Assert.Equal(KeyCode.F4, map.GetKeyDef(KeyInputsFtd.ShowLog).Key);
            map.ResetToDefaults();
            Assert.Equal(new KeyDef(KeyCode.L, KeyMod.Control), map.GetKeyDef(KeyInputsFtd.ShowLog));
        }

        [Fact]
        public void FinalConstants_EachStageOverridesOnlyWhereItIsModifiedAndAllowed()
        {
            // Three stages, Initial, Middle and Final, combine into FinalConstants.
            var now = ConfigurableConstantsNow.Instance;
            now.Initial = new GameConstantsConfiguration();
            now.Middle = new GameConstantsConfiguration();
            var initialMass = now.Initial.AttributeDictionary.GetBase<MassFactorAttribute>();
            initialMass.Value = 2f;
            var middleMass = now.Middle.AttributeDictionary.GetBase<MassFactorAttribute>();
            middleMass.Value = 3f;
            var finalMass = now.Final.AttributeDictionary.GetBase<MassFactorAttribute>();
            finalMass.Value = 4f;
            var finalBuoyancy = now.Final.AttributeDictionary.GetBase<BuoyancyFactorAttribute>();
            finalBuoyancy.Value = 99f;
            finalBuoyancy.Modified = true;

            // Recalculates before reading, so each check sees the flags just set.
            float Mass()
            {
                now.RecalculateTheFinalSetOfAttributes();
                return now.FinalConstants.AttributeDictionary.GetBase(typeof(MassFactorAttribute)).Value;
            }

            // Mass trace: with no stage Modified, Initial's 2 holds. Once Middle and Final are
            // Modified, Final's 4 wins. Blocking at Middle stops Final and gives 3. When Initial
            // disallows modification, both later stages are ignored and it gives 2.
            Assert.Equal(2f, Mass());
            middleMass.Modified = finalMass.Modified = true;
            Assert.Equal(4f, Mass());
            middleMass.BlockModification = true;
            Assert.Equal(3f, Mass());
            initialMass.AllowModification = false;
            Assert.Equal(2f, Mass());
            // Final's buoyancy of 99 is Modified and allowed, yet it comes out as the attribute's
            // MaximumValue, so stage values are clamped.
            Assert.Equal(finalBuoyancy.MaximumValue, now.FinalConstants.AttributeDictionary.GetBase(typeof(BuoyancyFactorAttribute)).Value);

            // Setting the stages back to null and the flags back to false restores the shared
            // singleton for later tests.
            now.Initial = now.Middle = null;
            finalMass.Modified = finalBuoyancy.Modified = false;
        }
    }
}

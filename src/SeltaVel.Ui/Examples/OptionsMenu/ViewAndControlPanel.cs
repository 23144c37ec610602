/*
 * Builds the view and control options screen: a table of camera speed, mouse sensitivity and
 * field-of-view sliders plus two toggles, all bound to the focused MViewAndControl. Sliders read
 * their value through an expression built by M.m and write through a setter lambda, so edits go
 * straight to that object. Text comes from a localisation file opened once in the static
 * constructor.
 */
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Choices;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Ui.Examples.OptionsMenu {
    public class ViewAndControlPanel : SuperScreen<MViewAndControl> {
        /// <summary>
        /// Shared by every instance and set before any of them is built.
        /// </summary>
        public static ILocFile _locFile;

        static ViewAndControlPanel() {
            _locFile = Loc.GetFile("Options_ViewAndControl");
        }

        public ViewAndControlPanel(ConsoleWindow window, MViewAndControl focus) : base(window, focus) {
        }

        #region Overrides
        public override Content Name => new Content(_locFile.Get("SpecialName", "View & Control"), new ToolTip(_locFile.Get("SpecialDescription", "Change how the game is viewed and controlled"), 200.0f));

        public override void Build() {
            var table = CreateTableSegment(2, 10);
            table.SpaceAbove = 20.0f;
            table.SpaceBelow = 20.0f;
            table.SqueezeTable = false;

            // The numeric arguments are given in the same order in every slider call, so keep that
            // order when adding a slider. For camera speed they are 0.1, 4.0, 0.1 and 1.0; for
            // field of view they are 50, 120, 1 and 65.
            table.AddInterpretter(SubjectiveFloatClampedWithBarFromMiddle<MViewAndControl>.Quick(_focus, 0.1f, 4.0f, 0.1f, 1.0f, M.m<MViewAndControl>(I => I.ExternalCameraSpeed), _locFile.Get("Setting_CameraSpeed", "Camera speed {0}"), (I, f) => I.ExternalCameraSpeed = f, new ToolTip(_locFile.Get("Setting_CameraSpeed_Tip", "The movement speed of the externalised cameras. A low speed is usually better when recording videos."), 200.0f)));
            // The tooltip is formatted with the description of the key bound to INCREASE_CAM_SPEED
            // in the profile's FtdKeyMap, read when Build runs. Rebinding the key later does not
            // change a tooltip that is already built.
            table.AddInterpretter(SubjectiveFloatClampedWithBarFromMiddle<MViewAndControl>.Quick(_focus, 0.1f, 40.0f, 0.1f, 8.0f, M.m<MViewAndControl>(I => I.BoostCameraSpeed), _locFile.Get("Setting_BoostCameraSpeed", "Camera boost speed {0}"), (I, f) => I.BoostCameraSpeed = f, new ToolTip(_locFile.Format("Setting_BoostCameraSpeed_Tip", "The movement speed of the externalised cameras, while the speed up key (<<{0}>>) is pressed.", UnityKeyDescriptions.Convert(ProfileManager.Instance.GetModule<FtdKeyMap>().MapDictionary[KeyInputsFtd.INCREASE_CAM_SPEED].Key)), 200.0f)));
            // Horizontal and vertical sensitivity are separate properties with identical numeric
            // arguments, so changing one leaves the other as is.
            table.AddInterpretter(SubjectiveFloatClampedWithBarFromMiddle<MViewAndControl>.Quick(_focus, 0.01f, 1f, 0.01f, 0.2f, M.m<MViewAndControl>(I => I.MouseSpeedX), _locFile.Get("Setting_MouseHorizontal", "Mouse sensitivity horizontal {0}"), (I, f) => I.MouseSpeedX = f, new ToolTip(_locFile.Get("Setting_MouseHorizontal_Tip", "The mouse sensitivity in the horizontal direction"), 200.0f)));
            table.AddInterpretter(SubjectiveFloatClampedWithBarFromMiddle<MViewAndControl>.Quick(_focus, 0.01f, 1f, 0.01f, 0.2f, M.m<MViewAndControl>(I => I.MouseSpeedY), _locFile.Get("Setting_MouseVertical", "Mouse sensitivity vertical {0}"), (I, f) => I.MouseSpeedY = f, new ToolTip(_locFile.Get("Setting_MouseVertical_Tip", "The mouse sensitivity in the vertical direction"), 200.0f)));
            table.AddInterpretter(SubjectiveToggle<MViewAndControl>.Quick(_focus, _locFile.Get("Setting_InvertMouseVertical", "Invert mouse vertical axis"), new ToolTip(_locFile.Get("Setting_InvertMouseVertical_Tip", "Toggle the inversion of the mouse vertical axis"), 200.0f), (I, b) => I.InvertMouseY = b, I => I.InvertMouseY));
            table.AddInterpretter(SubjectiveToggle<MViewAndControl>.Quick(_focus, _locFile.Get("Setting_TopDownView", "Top down view (strategic UIs)"), new ToolTip(_locFile.Get("Setting_TopDownView_Tip", "Force a top down view in the strategic UIs of the game"), 200.0f), (I, b) => I.TopDownViewLocked = b, I => I.TopDownViewLocked));
            // The label ends in a degree sign, matching the tooltip's statement that Fov is
            // measured in degrees.
            table.AddInterpretter(SubjectiveFloatClampedWithBarFromMiddle<MViewAndControl>.Quick(_focus, 50f, 120f, 1f, 65f, M.m<MViewAndControl>(I => I.Fov), _locFile.Get("Setting_FoV", "Field of view {0}°"), (I, f) => I.Fov = f, new ToolTip(_locFile.Get("Setting_FoV_Tip", "The field of view of the camera. Measured in degrees."), 200.0f)));
        }
        #endregion
    }
}

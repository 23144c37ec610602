/*
 * Builds the build-mode options screen for the MBuild_Ftd settings object held in _focus. The
 * screen has a hold-to-build speed slider, a pair of build-style toggles, a sub-table of key and
 * mouse controls, two on/off settings and a button that re-enables hidden prompts. Each control
 * gets a getter and a setter lambda over _focus, so it reads and writes the settings object
 * directly. Every label and tooltip comes from the shared localisation file, paired with default
 * English text. Segments appear in the order Build creates them, and the sub-table's visibility
 * follows the build style chosen above it.
 */
#region Using Directives
using System.Linq;
using SeltaVel.Localisation;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Interpretters.Simple;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Buttons;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Choices;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Numbers;
using SeltaVel.Ui.Consoles.Segments;
using SeltaVel.Ui.Tips;
using UnityEngine;
using SeltaVel.PlayerProfiles;

#endregion

namespace SeltaVel.Ui.Examples.OptionsMenu
{
    public class FtdBuildPanel : SuperScreen<MBuild_Ftd>
    {
        /// <summary>
        /// Loaded once by the static constructor and shared by every panel instance; each Get call
        /// pairs a lookup key with default English text.
        /// </summary>
        public static Localisation.Runtime.FileManagers.Files.ILocFile _locFile;

        static FtdBuildPanel()
        {
            _locFile = Localisation.Loc.GetFile("Options_Build");
        }

        public FtdBuildPanel(ConsoleWindow window, MBuild_Ftd options) : base(window, options)
        {
        }

        /// <summary>
        /// A new Content is built on every read, and both strings are fetched from the localisation
        /// file each time.
        /// </summary>
        public override Content Name => new Content(_locFile.Get("SpecialName", "Build Options"), _locFile.Get("SpecialDescription", "Change options relating to how you control build mode."));

        public override void Build()
        {
            var table = CreateTableSegment(1, 1);

            table.SqueezeTable = false;
            table.SpaceAbove = 20;
            table.SpaceBelow = 20;

            // The slider reads HoldToBuildSpeed through the M.m member expression and writes
            // changes back through the setter lambda.
            table.AddInterpretter(SubjectiveFloatClampedWithBarFromMiddle<MBuild_Ftd>.Quick(_focus, 1f, 4f, 0.2f, 2, M.m<MBuild_Ftd>(I => I.HoldToBuildSpeed),
                _locFile.Get("Setting_HoldBuildSpeed", "Hold to build speed {0}"),
                (I, f) => I.HoldToBuildSpeed = f,
                new ToolTip(_locFile.Get("Setting_HoldBuildSpeed_Tip", "The speed that blocks are placed / removed when the mouse buttons are held down"), 200)));

            //Build mode style

            table = CreateTableSegment(3, 1);

            table.SqueezeTable = false;
            table.SpaceBelow = 20;
            table.SpaceAbove = 20;

            // The key name in the title is looked up from the profile's FtdKeyMap only when Build
            // runs, so it is fixed into the label text at that moment.
            var title = table.AddInterpretter(StringDisplay.Quick(_locFile.Format("Setting_BuildStyle", "Build style (press {0} to toggle)", ProfileManager.Instance.GetModule<FtdKeyMap>().GetKeyDef(KeyInputsFtd.KeyMapQuickToggle37))
                , _locFile.Get("Setting_BuildStyle_Tip", "Change the way you control the building of vehicles")));
            // AddInterpretter returns the added display, which lets its justification be set after
            // it has been added to the table.
            title.Justify = TextAnchor.MiddleRight;

            // This toggle and the next share one boolean. Ticking key-based sets SimpleBuildMode
            // false, ticking mouse-based sets it true, and unticking either one flips it the other
            // way. Because the getters are exact opposites, exactly one of the two shows as
            // ticked.
            table.AddInterpretter(SubjectiveToggle<MBuild_Ftd>.Quick(_focus, _locFile.Get("Setting_KeyBased", "Key based (perfected for this game)"),
                new ToolTip(_locFile.Get("Setting_KeyBased_Tip", "Use keys to determine where to build. This control style is unique to From the Depths and is recommended"),
                    200),
                (I, b) => I.SimpleBuildMode = !b,
                I => !I.SimpleBuildMode));

            table.AddInterpretter(SubjectiveToggle<MBuild_Ftd>.Quick(_focus, _locFile.Get("Setting_MouseBased", "Mouse based (like other games)"),
                new ToolTip(_locFile.Get("Setting_MouseBased_Tip", "Use the mouse to determine where to build. This is very similar to other popular building games but I find it to be slower and less precise than the other option."),
                    200),
                (I, b) => I.SimpleBuildMode = b,
                I => I.SimpleBuildMode));

            // The sub-table holds two sections, key controls and mouse controls, and each is a
            // right-aligned title followed by its two toggles.
            var subTable = CreateTableSegment(3, 3);
            subTable.SqueezeTable = false;

            subTable.SpaceAbove = 20;
            subTable.SpaceBelow = 20;


            title = subTable.AddInterpretter(StringDisplay.Quick(_locFile.Get("Section_KeyControls", "Key controls:")));

            title.Justify = TextAnchor.MiddleRight;

            // This pair works over BuildMarkerControlMode in the same way: each toggle writes its
            // own mode when ticked and the other toggle's mode when unticked. The getters test for
            // equality, so if the enum holds any other value, neither toggle shows as ticked.
            subTable.AddInterpretter(SubjectiveToggle<MBuild_Ftd>.Quick(_focus, _locFile.Get("Setting_RelativeToCamera", "Relative to camera <<(recommended)>>"),
                new ToolTip(_locFile.Get("Setting_RelativeToCamera_Tip", "Definitely the best option"),
                    200),
                (I, b) => I.BuildMarkerControlMode = b ? enumBuildMarkerControlMode.Region : enumBuildMarkerControlMode.RelativeToModelKeepInPlaneOfRotation,
                I => I.BuildMarkerControlMode == enumBuildMarkerControlMode.Region));

            subTable.AddInterpretter(SubjectiveToggle<MBuild_Ftd>.Quick(_focus, _locFile.Get("Setting_UpDownRelative", "Up&Down relative to vehicle."),
                new ToolTip(_locFile.Get("Setting_UpDownRelative_Tip", "Up and down will always move up and down the vehicle regardless of the direction of the camera"),
                    200),
                (I, b) => I.BuildMarkerControlMode = b ? enumBuildMarkerControlMode.RelativeToModelKeepInPlaneOfRotation : enumBuildMarkerControlMode.Region,
                I => I.BuildMarkerControlMode == enumBuildMarkerControlMode.RelativeToModelKeepInPlaneOfRotation));

            title = subTable.AddInterpretter(StringDisplay.Quick(_locFile.Get("Section_MouseControls", "Mouse controls:")));
            title.Justify = TextAnchor.MiddleRight;

            // The mouse-button pair follows the same pattern. Ticking this one selects Standard
            // and unticking it selects LeftBuildRightRemove, and the next toggle mirrors that.
            subTable.AddInterpretter(SubjectiveToggle<MBuild_Ftd>.Quick(_focus, _locFile.Get("Setting_LeftBuildRightBuild", "Left and right click for build and remove (default)"),
                new ToolTip(_locFile.Get("Setting_LeftBuildRightBuild_Tip", "Left click builds and moves the cursor forwards away from the camera. Right click builds and moves the cursor back towards the camera. If the cursor is already on a block then it will be removed (by both left or right click)."),
                    200),
                (I, b) => I.BuildMouseButtons = b ? enumBuildMouseButtons.Standard : enumBuildMouseButtons.LeftBuildRightRemove,
                I => I.BuildMouseButtons == enumBuildMouseButtons.Standard));

            subTable.AddInterpretter(SubjectiveToggle<MBuild_Ftd>.Quick(_focus, _locFile.Get("Setting_LeftBuildRightRemove", "Left to build and right to remove"),
                new ToolTip(_locFile.Get("Setting_LeftBuildRightRemove_Tip", "Left click builds and moves the cursor forwards away from the camera. Right click removes any block under the build cursor."),
                    200),
                (I, b) => I.BuildMouseButtons = b ? enumBuildMouseButtons.LeftBuildRightRemove : enumBuildMouseButtons.Standard,
                I => I.BuildMouseButtons == enumBuildMouseButtons.LeftBuildRightRemove));


            // The condition is passed as a lambda over _focus, not as a fixed value, so
            // SimpleBuildMode is read again whenever it is checked. The key and mouse sections are
            // displayed only while the key-based style is selected.
            subTable.SetConditionalDisplay(() => !_focus.SimpleBuildMode);

            var nl = CreateNewLineWhenYouWantItSegment();

            nl.SpaceAbove = 20;
            nl.SpaceBelow = 20;

            // The two toggles in this segment are independent and not paired. Each writes its own
            // boolean on _focus, and ticked means true.
            nl.AddInterpretter(SubjectiveToggle<MBuild_Ftd>.Quick(_focus, _locFile.Get("Setting_TurnOffPumps", "Disable pumps calculation when vehicle is frozen."), 
                new ToolTip(_locFile.Get("Setting_TurnOffPumps_Tip", "Pumps re-calculate when blocks change. This is an expensive operation, so the performance may decrease when building on large vehicles. If this option is turned on, pumps calculation is stopped when the vehicle is frozen (with CapsLock by default)."),
                    200), (I, b) => I.FreezeDisablePumps = b, I => I.FreezeDisablePumps));

            nl.AddInterpretter(SubjectiveToggle<MBuild_Ftd>.Quick(_focus, _locFile.Get("Toggle_ShowBuildMarker", "Show build marker position on HUD"),
                new ToolTip(_locFile.Get("Toggle_ShowBuildMarker_Tip",
                        "Show the (x, y, z) coordinates of the build marker on bottom-right HUD."),
                    200),
                (I, b) => I.DisplayMarkerPosition = b, I => I.DisplayMarkerPosition));

            CreateSpace();


            var hort = CreateStandardHorizontalSegment();

            // The button's action receives the settings object and calls its EnableAll method.
            hort.AddInterpretter(
                SubjectiveButton<MBuild_Ftd>.Quick(_focus, _locFile.Get("Setting_UnhidePrompts", "Re-enable all hidden key prompts"),
                    new ToolTip(_locFile.Get("Setting_UnhidePrompts_Tip", "In build mode you can dismiss key prompts you are familiar with (or have found a better way of accessing) by right clicking them. This button will enable them all again."), 200),
                    build => build.EnableAll()));

            CreateSpace();

        }
    }
}

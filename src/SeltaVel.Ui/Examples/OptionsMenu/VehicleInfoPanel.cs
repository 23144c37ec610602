/*
 * Builds an options screen of on/off switches that decide which readouts appear for the vehicle
 * being operated. Build adds a description line, then a table of sixteen toggles. Each toggle
 * reads and writes one flag on the focused MVehicleInfo, so the screen holds no settings of its
 * own and edits go straight to that object. Every label and tooltip is looked up in a localisation
 * file opened once by the static constructor, with English fallback text passed alongside each
 * key.
 */
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Consoles.Interpretters.Simple;
using SeltaVel.Ui.Consoles.Interpretters.Subjective.Choices;
using SeltaVel.Ui.Tips;

namespace SeltaVel.Ui.Examples.OptionsMenu {
    /// <summary>
    /// Screen bound to the MVehicleInfo passed to the base as its focus.
    /// </summary>
    public class VehicleInfoPanel : SuperScreen<MVehicleInfo> {
        /// <summary>
        /// Shared by every instance. It is set in the static constructor, so it is ready before any
        /// instance's Name or Build runs.
        /// </summary>
        public static ILocFile _locFile;

        static VehicleInfoPanel() {
            _locFile = Loc.GetFile("Options_VehicleInfo");
        }

        public VehicleInfoPanel(ConsoleWindow window, MVehicleInfo focus) : base(window, focus) {
        }

        #region Overrides
        /// <summary>
        /// A new Content is built on each read, so the name and tooltip are fetched from the
        /// localisation file every time. LogListTab, by contrast, sets Name once in its
        /// constructor.
        /// </summary>
        public override Content Name => new Content(_locFile.Get("SpecialName", "Vehicle Info"), new ToolTip(_locFile.Get("SpecialDescription", "Determine what info will be shown for selected vehicles"), 200.0f));

        public override void Build() {
            var standardSegment = CreateStandardSegment(InsertPosition.OnCursor);
            // Placed in the standard segment, separate from the toggle table that follows.
            standardSegment.AddInterpretter(StringDisplay.Quick(_locFile.Get("Tab_Description", "Chose which vehicle parameters you want to display for the vehicle you are operating")));

            var table = CreateTableSegment(3, 10);
            table.SqueezeTable = false;
            table.SpaceAbove = 20.0f;
            table.SpaceBelow = 20.0f;

            // Each toggle gets a setter (I, b) that writes the flag and a getter that reads it
            // back. Both must name the same property, or the switch would show one setting and
            // change another.
            table.AddInterpretter(SubjectiveToggle<MVehicleInfo>.Quick(_focus, _locFile.Get("Setting_RPY", "Roll, pitch, yaw"), new ToolTip(_locFile.Get("Setting_RPY_Tip", "Show the roll, pitch and yaw of the vehicle"), 200.0f), (I, b) => I.RollPitchYaw = b, I => I.RollPitchYaw));
            table.AddInterpretter(SubjectiveToggle<MVehicleInfo>.Quick(_focus, _locFile.Get("Setting_Heading", "Heading (yaw)"), new ToolTip(_locFile.Get("Setting_Heading_Tip", "Show the heading (azimuth/yaw) of the vehicle"), 200.0f), (I, b) => I.Heading = b, I => I.Heading));
            table.AddInterpretter(SubjectiveToggle<MVehicleInfo>.Quick(_focus, _locFile.Get("Setting_Altimeter", "Altimeter (altitude)"), new ToolTip(_locFile.Get("Setting_Altimeter_Tip", "Show the altitude of the vehicle"), 200.0f), (I, b) => I.Altimeter = b, I => I.Altimeter));
            // The main, secondary and tertiary drives map to MainPropDrive, SecondPropDrive and
            // ThirdPropDrive. These are separate properties from the PrimaryDrive, SecondaryDrive
            // and TertiaryDrive used by the STIM toggles further down.
            table.AddInterpretter(SubjectiveToggle<MVehicleInfo>.Quick(_focus, _locFile.Get("Setting_MainDrive", "Main drive"), new ToolTip(_locFile.Get("Setting_MainDrive_Tip", "Show the main drive of the vehicle"), 200.0f), (I, b) => I.MainPropDrive = b, I => I.MainPropDrive));
            table.AddInterpretter(SubjectiveToggle<MVehicleInfo>.Quick(_focus, _locFile.Get("Setting_SecDrive", "Secondary drive"), new ToolTip(_locFile.Get("Setting_SecDrive_Tip", "Show the secondary drive the vehicle"), 200.0f), (I, b) => I.SecondPropDrive = b, I => I.SecondPropDrive));
            table.AddInterpretter(SubjectiveToggle<MVehicleInfo>.Quick(_focus, _locFile.Get("Setting_TertDrive", "Tertiary drive"), new ToolTip(_locFile.Get("Setting_TertDrive_Tip", "Show the tertiary drive the vehicle"), 200.0f), (I, b) => I.ThirdPropDrive = b, I => I.ThirdPropDrive));
            // The three STIM toggles are labelled obsolete but are still bound to live properties,
            // so they read and write those values like the rest.
            table.AddInterpretter(SubjectiveToggle<MVehicleInfo>.Quick(_focus, _locFile.Get("Setting_Obsolete_Primary", "(obsolete) Primary STIM drive"), new ToolTip(_locFile.Get("Setting_Obsolete_Primary_Tip", "Show the primary STIM drive (associated with complex controllers and drive maintainers,now pretty much obsolete)"), 200.0f), (I, b) => I.PrimaryDrive = b, I => I.PrimaryDrive));
            table.AddInterpretter(SubjectiveToggle<MVehicleInfo>.Quick(_focus, _locFile.Get("Setting_Obsolete_Secondary", "(obsolete) Secondary STIM drive"), new ToolTip(_locFile.Get("Setting_Obsolete_Secondary_Tip", "Show the secondary drive (associated with complex controllers and drive maintainers,now pretty much obsolete)"), 200.0f), (I, b) => I.SecondaryDrive = b, I => I.SecondaryDrive));
            table.AddInterpretter(SubjectiveToggle<MVehicleInfo>.Quick(_focus, _locFile.Get("Setting_Obsolete_Tertiary", "(obsolete) Tertiary STIM drive"), new ToolTip(_locFile.Get("Setting_Obsolete_Tertiary_Tip", "Show the tertiary drive (associated with complex controllers and drive maintainers,now pretty much obsolete)"), 200.0f), (I, b) => I.TertiaryDrive = b, I => I.TertiaryDrive));
            table.AddInterpretter(SubjectiveToggle<MVehicleInfo>.Quick(_focus, _locFile.Get("Setting_Speed", "Speed"), new ToolTip(_locFile.Get("Setting_Speed_Tip", "Show vehicle speed"), 200.0f), (I, b) => I.Speed = b, I => I.Speed));
            table.AddInterpretter(SubjectiveToggle<MVehicleInfo>.Quick(_focus, _locFile.Get("Setting_VSpeed", "Speed (vertical only)"), new ToolTip(_locFile.Get("Setting_VSpeed_Tip", "Show vehicle vertical speed"), 200.0f), (I, b) => I.VerticalSpeed = b, I => I.VerticalSpeed));
            table.AddInterpretter(SubjectiveToggle<MVehicleInfo>.Quick(_focus, _locFile.Get("Setting_Power", "Power"), new ToolTip(_locFile.Get("Setting_Power_Tip", "Show vehicle power"), 200.0f), (I, b) => I.Power = b, I => I.Power));
            table.AddInterpretter(SubjectiveToggle<MVehicleInfo>.Quick(_focus, _locFile.Get("Setting_Fuel", "Fuel"), new ToolTip(_locFile.Get("Setting_Fuel_Tip", "Show vehicle fuel"), 200.0f), (I, b) => I.Fuel = b, I => I.Fuel));
            table.AddInterpretter(SubjectiveToggle<MVehicleInfo>.Quick(_focus, _locFile.Get("Setting_Ammo", "Ammo"), new ToolTip(_locFile.Get("Setting_Ammo_Tip", "Show vehicle ammo"), 200.0f), (I, b) => I.Ammo = b, I => I.Ammo));
            // The Materials label is bound to the Resource property; the key and property names
            // differ.
            table.AddInterpretter(SubjectiveToggle<MVehicleInfo>.Quick(_focus, _locFile.Get("Setting_Materials", "Materials"), new ToolTip(_locFile.Get("Setting_Materials_Tip", "Show vehicle materials"), 200.0f), (I, b) => I.Resource = b, I => I.Resource));
            table.AddInterpretter(SubjectiveToggle<MVehicleInfo>.Quick(_focus, _locFile.Get("Setting_Drag", "Drag"), new ToolTip(_locFile.Get("Setting_Drag_Tip", "Show the drag of the vehicle"), 200.0f), (I, b) => I.Drag = b, I => I.Drag));
        }
        #endregion
    }
}

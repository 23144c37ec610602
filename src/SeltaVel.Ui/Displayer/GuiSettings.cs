/*
 * Holds per-interface display flags with their default values. Most flags default to false;
 * RequiresPlayStop and Use1280by800 default to true, and SwapSet defaults to none.
 */
namespace SeltaVel.Ui.Displayer
{
    public class GuiSettings
    {
        public bool ApplyBlur                            = false;
        /// <summary>
        /// DisallowMouseControl is an auto-property, while every other setting here is a public
        /// field.
        /// </summary>
        public bool DisallowMouseControl                 { get; set; }   = false;
        public enumGUISwapSets SwapSet                   = enumGUISwapSets.none;
        public bool DisplayNavBar                        = false;
        public bool RequiresPlayStop                     = true;
        public bool QGui                                 = false;
        public bool PausesPlay                           = false;
        public bool PausesMultiplayerPlay                = false;
        public bool AllowSidebars                        = false;
        public bool AllowChat                            = false;
        public bool Use1280by800                         = true;
        public bool DisplayVehicleControls               = false;
        public bool AllowThisOpportunisticUiWithOtherUis = false;
        public bool AllowElaborateOverlays               = false;
    }
}

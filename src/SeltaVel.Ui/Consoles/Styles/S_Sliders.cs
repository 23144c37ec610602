/*
 * Holds the HUD bar background and fill style handles, set by UiStyler.MakeTheThings.
 */
namespace SeltaVel.Ui.Consoles.Styles
{
    public class S_Sliders
    {
        public IUiStyle HudBar { get; set; }
        public IUiStyle HudBarFill { get; set; }
    }
}

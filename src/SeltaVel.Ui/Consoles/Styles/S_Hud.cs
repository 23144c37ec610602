/*
 * Holds the HUD text style handle, set by UiStyler.MakeTheThings.
 */
namespace SeltaVel.Ui.Consoles.Styles
{
    public class S_Hud
    {
        public IUiStyle Text { get; set; }
    }
}

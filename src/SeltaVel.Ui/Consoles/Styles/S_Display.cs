/*
 * Holds the colour displayer style handle, set by UiStyler.MakeTheThings.
 */
namespace SeltaVel.Ui.Consoles.Styles
{
    public class S_Display
    {
        public IUiStyle ColorDisplayer { get; set; }
    }
}

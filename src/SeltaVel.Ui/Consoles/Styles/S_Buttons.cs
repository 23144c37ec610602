/*
 * Groups the button style handles; UiStyler fills each property with a UiStyleCache, and they are
 * null until then.
 */
namespace SeltaVel.Ui.Consoles.Styles
{
    public class S_Buttons
    {
        public IUiStyle Button { get; set; }
        public IUiStyle ButtonNoBoarder { get; set; }
        public IUiStyle ButtonSelected { get; set; }
        public IUiStyle ButtonWithCustomTexture { get; set; }
        public IUiStyle SquareButton { get; set; }
    }
}

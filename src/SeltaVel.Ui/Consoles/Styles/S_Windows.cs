/*
 * Groups the window-related style handles, from the console window variants to the header,
 * separator, close and resize controls; UiStyler.MakeTheThings sets each one.
 */
namespace SeltaVel.Ui.Consoles.Styles
{
    public class S_Windows
    {
        public IUiStyle CloseButton { get; set; }
        public IUiStyle Resizer { get; set; }
        public IUiStyle ConsoleWindow { get; set; }
        public IUiStyle ConsoleWindowTransparent { get; set; }
        public IUiStyle ConsoleWindowOpaque { get; set; }
        public IUiStyle ProcessButton { get; set; }
        public IUiStyle Header { get; set; }
        public IUiStyle Separator { get; set; }
    }
}

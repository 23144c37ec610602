/*
 * Exposes grouped style handles for drawing code: MakeTheThings wraps each built StylePlus from
 * the SO_BuiltUi asset in a new UiStyleCache and stores it in the S_Buttons, S_Windows, S_Display,
 * S_Sliders and S_Hud groups. Until it runs, the handles are null. Each cache takes its working
 * copy when it is created, so calling MakeTheThings again after the built styles change gives
 * handles whose copies match the new styles, while handles fetched earlier keep the old caches.
 */
namespace SeltaVel.Ui.Consoles.Styles
{
    public class UiStyler : IStlyer
    {
        private readonly SO_BuiltUi _built;

        public S_Buttons Buttons { get; set; } = new S_Buttons();
        public S_Windows Windows { get; set; } = new S_Windows();
        public S_Display Display { get; set; } = new S_Display();
        public S_Sliders Sliders { get; set; } = new S_Sliders();
        public S_Hud Hud { get; set; } = new S_Hud();

        public UiStyler(SO_BuiltUi built)
        {
            _built = built;
        }

        /// <summary>
        /// Builds a new cache for each style on every call; old caches are replaced, not updated.
        /// </summary>
        public void MakeTheThings()
        {
            Buttons.Button = new UiStyleCache(_built.Buttons.Button);
            Buttons.ButtonNoBoarder = new UiStyleCache(_built.Buttons.ButtonNoBoarder);
            Buttons.ButtonSelected = new UiStyleCache(_built.Buttons.ButtonSelected);
            Buttons.ButtonWithCustomTexture = new UiStyleCache((_built.Buttons.ButtonWithCustomTexture));
            Buttons.SquareButton = new UiStyleCache((_built.Buttons.SquareButton));

            Windows.CloseButton = new UiStyleCache(_built.Windows.CloseButton);
            Windows.Resizer = new UiStyleCache(_built.Windows.Resizer);
            Windows.ConsoleWindow = new UiStyleCache(_built.Windows.ConsoleWindow);
            Windows.ConsoleWindowTransparent = new UiStyleCache(_built.Windows.ConsoleWindowTransparent);
            Windows.ConsoleWindowOpaque = new UiStyleCache(_built.Windows.ConsoleWindowOpaque);
            Windows.ProcessButton = new UiStyleCache(_built.Windows.ProcessButton);
            Windows.Header = new UiStyleCache(_built.Windows.Header);
            Windows.Separator = new UiStyleCache(_built.Windows.Separator);

            Display.ColorDisplayer = new UiStyleCache(_built.Display.ColorDisplayer);

            Sliders.HudBar = new UiStyleCache(_built.Sliders.HudBar);
            Sliders.HudBarFill = new UiStyleCache(_built.Sliders.HudBarFill);

            Hud.Text = new UiStyleCache(_built.Hud.Text);
        }
    }
}

/*
 * Opens a game-constants editor window that pauses play and blurs the background while it is
 * shown. The window's screen list is replaced by a single GameConfigPanelFtd, which gets the focus
 * configuration and the change stage passed to the constructor.
 */
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Consoles;
using JetBrains.Annotations;
using SeltaVel.Localisation;

namespace Ui.Displayer.Types.Examples
{
    [UsedImplicitly(ImplicitUseTargetFlags.WithMembers)]
    public class GameConfigEditUiFtd : ConsoleUi<GameConstantsConfiguration>
    {
        public static ILocFile _locFile;
        private readonly ChangeStage _stage;

        static GameConfigEditUiFtd()
        {
            _locFile = Loc.GetFile("Options_GameConfigEditUI");
        }

        public GameConfigEditUiFtd([NotNull] GameConstantsConfiguration focus, ChangeStage stage) : base( focus )
        {
            _stage = stage;
        }

        public override void SetGuiSettings()
        {
            base.SetGuiSettings();
            GuiSettings.PausesPlay = true;
            GuiSettings.ApplyBlur = true;
        }

        protected override ConsoleWindow BuildInterface( string suggestedName = "" )
        {
            var window = NewWindow(0, _locFile.Get("WindowTitle", "Game Constants Editor"), WindowSizing.GetSizeCentral(0.6f, 0.6f));
            window.DisplayTextPrompt = false;
            
            // After the clear and the add, the panel is the only screen and is set as the current
            // one through index 0.
            window.AllScreens.Clear();
            window.AllScreens.Add(new GameConfigPanelFtd(window, _focus, _stage));
            window.Screen = window.AllScreens[0];

            return window;
        }
    }
}

using SeltaVel.Ui.Elements;

namespace SeltaVel.Ui.Displayer.Types
{
  public interface IGui_Game
  {
    bool MenuActive { get; }

    bool ActivateGui (GuiActivateType Type);

    bool DeactivateGui (GuiDeactivateType Type);

    bool ToggleGui();

    UiDef GetUiDef();

    bool StillHasAValidSubject();
  }
}

/*
 * The game-facing side of a GUI: activate, deactivate or toggle it, check whether its menu is
 * active, get its UiDef, and check its subject.
 */
using SeltaVel.Ui.Elements;

namespace SeltaVel.Ui.Displayer.Types
{
  public interface IGui_Game
  {
    bool MenuActive { get; }

    bool ActivateGui (GuiActivateType type);

    bool DeactivateGui (GuiDeactivateType type);

    bool ToggleGui();

    UiDef GetUiDef();

    bool StillHasAValidSubject();
  }
}

/*
 * Activates, deactivates or toggles a GUI system, each reporting a bool; toggles also choose
 * instance or type matching.
 */
using SeltaVel.Ui.Displayer.Types;

namespace SeltaVel.Ui.Displayer
{
  public interface IGuiDisplayerInternal
  {
    bool ActivateUi (IGui_GuiSystem gui, GuiActivateType type);

    bool DeactivateUi (IGui_GuiSystem gui);

    bool ActivateUiToggle (IGui_GuiSystem gui, GuiActivateType activateType, GuiActivateToggleType toggleType);
  }
}

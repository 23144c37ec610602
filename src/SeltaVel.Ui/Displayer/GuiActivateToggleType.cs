/*
 * Whether a toggle matches a GUI by its instance or by its type.
 */
namespace SeltaVel.Ui.Displayer
{
  public enum GuiActivateToggleType
  {
    Instance,
    Type,
  }
}

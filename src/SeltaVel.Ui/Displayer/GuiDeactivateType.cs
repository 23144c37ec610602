/*
 * Deactivation modes: a Standard close or a MainMenu close.
 */
namespace SeltaVel.Ui.Displayer
{
  public enum GuiDeactivateType
  {
    Standard,
    MainMenu,
  }
}

/*
 * Colour state of a HUD item: none, selected or unavailable.
 */
namespace SeltaVel.Ui.HudSystem
{
  public enum ColorChange
  {
    None,
    Selected,
    Unavailable,
  }
}

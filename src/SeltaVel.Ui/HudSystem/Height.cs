/*
 * Height rules for the HUD: Ensure, Min, Max or None.
 */
namespace SeltaVel.Ui.HudSystem
{
  public enum Height
  {
    Ensure,
    Min,
    Max,
    None,
  }
}

/*
 * The horizontal side a HUD item is placed on: left or right.
 */
namespace SeltaVel.Ui.HudSystem
{
  public enum Positioning
  {
    Left,
    Right,
  }
}

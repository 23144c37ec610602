/*
 * Which mouse button was pressed, including the extra buttons Three and Four, or None.
 */
namespace SeltaVel.Ui
{
  public enum MouseButton
  {
    None,
    Left,
    Right,
    Middle,
    Three,
    Four,
  }
}

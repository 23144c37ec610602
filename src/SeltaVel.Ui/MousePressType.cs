/*
 * Mouse press kinds: none, down or up.
 */
namespace SeltaVel.Ui
{
  public enum MousePressType
  {
    None,
    Down,
    Up,
  }
}

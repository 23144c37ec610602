/*
 * Key press kinds: none, down, up, or down while in a text box.
 */
namespace SeltaVel.Ui
{
  public enum KeyPressType
  {
    None,
    Down,
    Up,
    DownInTextBox,
  }
}

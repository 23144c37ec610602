/*
 * Key trigger kinds for a button binding: None, Down, Up or Constant.
 */
namespace SeltaVel.Ui.Elements
{
  public enum ButtonType
  {
    None,
    Down,
    Up,
    Constant,
  }
}

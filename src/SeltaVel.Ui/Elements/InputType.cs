/*
 * Which mouse button produced the input, or None.
 */
namespace SeltaVel.Ui.Elements
{
  public enum InputType
  {
    None,
    LeftClick,
    RightClick,
    MiddleClick,
    Mouse3,
    Mouse4,
    Mouse5,
  }
}

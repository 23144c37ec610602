/*
 * Where a segment sits in a sequence: first, initial, middle, trailing or last.
 */
namespace SeltaVel.Ui.Tips
{
  public enum Position
  {
    First,
    Initial,
    Middle,
    Trailing,
    Last,
  }
}

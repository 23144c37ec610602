/*
 * The four corners a rectangle can be placed at.
 */
namespace SeltaVel.Ui.Consoles.Styles
{
  public enum RectPosition
  {
    TopLeft,
    TopRight,
    BottomLeft,
    BottomRight,
  }
}

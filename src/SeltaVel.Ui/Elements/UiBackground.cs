/*
 * Background colours a UI element may use: cyan or white.
 */
namespace SeltaVel.Ui.Elements
{
  public enum UiBackground
  {
    Cyan,
    WhiteBackground,
  }
}

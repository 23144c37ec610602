/*
 * Shows text with optional speed and font size factors, both 1 by default.
 */
namespace SeltaVel.Ui.Special.ExplodingTexts
{
  public interface IExplodingTextOverlay
  {
    void DisplayText (string text, float speedFactor = 1f, float fontSizeFactor = 1f);
  }
}

/*
 * Do-nothing overlay whose DisplayText discards every message it is given.
 */
namespace SeltaVel.Ui.Special.ExplodingTexts;

public class FakeExplodingTextOverlay : IExplodingTextOverlay
{
	public void DisplayText(string text, float speedFactor = 1f, float fontSizeFactor = 1f)
	{
	}
}

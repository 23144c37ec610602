/*
 * Scrolling messages that can be added, drawn and cleared.
 */
namespace SeltaVel.Ui.Special.ScrollingMessages
{
  public interface IScrollingMessageDisplay
  {
    void Display();

    void AddMessage (ScrollMessage message);

    void ClearAll();
  }
}

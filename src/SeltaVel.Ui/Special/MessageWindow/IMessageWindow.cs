/*
 * Collects messages and draws them when Display is called.
 */
namespace SeltaVel.Ui.Special.MessageWindow
{
  public interface IMessageWindow
  {
    void AddMessage (IMessage message);

    void Display();
  }
}

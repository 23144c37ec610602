/*
 * A popup that draws and updates itself and says whether it darkens the background, pauses play,
 * or shows a close button.
 */
namespace SeltaVel.Ui.Special.PopUps
{
  public interface IPopup
  {
    bool Display();

    bool DarkenBackground { get; }

    bool PausePlay { get; }

    bool DisplayCloseButton { get; }

    bool PausesNetPlay { get; set; }

    bool PopUpUpdate();
  }
}

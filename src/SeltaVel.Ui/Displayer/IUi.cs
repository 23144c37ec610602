/*
 * Anything with an OnGui method that draws its immediate-mode UI.
 */
namespace SeltaVel.Ui.Displayer
{
  public interface IUi
  {
    void OnGui();
  }
}

/*
 * Which GUI layer the mouse is over: none, the main set, or markers and icons.
 */
namespace SeltaVel.Ui.Displayer
{
  public enum MouseOverGuiElementStatus
  {
    None,
    MainSet,
    MarkersAndIcons,
  }
}

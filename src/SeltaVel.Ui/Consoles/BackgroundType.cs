/*
 * Lists the background kinds a console can use: normal, transparent, opaque or popup.
 */
namespace SeltaVel.Ui.Consoles
{
  public enum BackgroundType
  {
    Normal,
    Transparent,
    Opaque,
    Popup,
  }
}

/*
 * Whether GetColor applies the colour change or ignores it.
 */
namespace SeltaVel.Ui.HudSystem
{
  public enum ColorChangeOptions
  {
    Do,
    Ignore,
  }
}

/*
 * Groups the style sets for buttons, windows, display, sliders and the HUD.
 */
namespace SeltaVel.Ui.Consoles.Styles
{
  public interface IStlyer
  {
    S_Buttons Buttons { get; }

    S_Windows Windows { get; }

    S_Display Display { get; }

    S_Sliders Sliders { get; }

    S_Hud Hud { get; }
  }
}

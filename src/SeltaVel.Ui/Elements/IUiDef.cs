/*
 * A displayable button. It draws active or inactive with an optional tooltip and reports the input
 * that hit it. Selection and left-click key bindings can be chained onto it.
 */
using SeltaVel.Core;
using SeltaVel.PlayerProfiles;

namespace SeltaVel.Ui.Elements
{
  public interface IUiDef
  {
    InputType DisplayButton();

    InputType DisplayButton (IToolTip tip);

    IUiDef SetSelected (bool selected);

    IUiDef AddLeftClickKeyPress (KeyDef code, ButtonType type = ButtonType.Down);

    void DisplayInactiveButton (IToolTip tip);
  }
}

/*
 * Central access to console styling: the built styles, the styler, and the master and
 * player-adjusted resources. It also exposes font and HUD sizes, margins, padding and border
 * widths. Helpers size HUD rows and place a rectangle at one of the corners that RectPosition
 * names. PlayerPrefChanged is the hook that reacts to changed preferences.
 */
using SeltaVel.PlayerProfiles;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Styles
{
  public interface IConsoleStyles
  {
    SO_BuiltUi Styles { get; }

    IStlyer Styler { get; }

    void PlayerPrefChanged (bool iconSet = false, bool uiOverrides = true);

    SO_UiResources MasterResources { get; }

    SO_UiResources PlayerAdjustedResources { get; }

    int FontSize { get; }

    float HudKeyDimension { get; }

    float HudKeyButtonDimension { get; }

    RectOffset CommonMargin { get; }

    RectOffset CommonPadding { get; }

    float HeightOfCommonStyles { get; }

    int BorderPixels { get; }

    int HudSpacing { get; }

    int RimPlusBorderPixels { get; }

    int RimPixels { get; }

    float HudSize (int elements);

    float HudButtonSize (int element);

    Rect GetRect (RectPosition position, float width, float height);
  }
}

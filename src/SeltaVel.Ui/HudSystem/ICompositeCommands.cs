/*
 * State that one HUD item shares with its parts: its subject, click flags, tooltip id, colour
 * change, and colour lookup.
 */
using UnityEngine;

namespace SeltaVel.Ui.HudSystem
{
  public interface ICompositeCommands<T>
  {
    T Subject { get; }

    bool LeftClick { get; set; }

    bool RightClick { get; set; }

    string ToolTipIdToUse { get; }

    ColorChange ColorChange { get; }

    Color GetColor (ColorChangeOptions options);
  }
}

/*
 * A HUD part that is drawn within a given rect and returns a rect.
 */
using UnityEngine;

namespace SeltaVel.Ui.HudSystem
{
  public interface IUiSingleAdditional<T> : IUiSingle<T>
  {
    Rect Draw (Rect r, ICompositeCommands<T> commands);
  }
}

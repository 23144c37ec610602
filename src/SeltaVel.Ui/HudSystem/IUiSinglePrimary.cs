/*
 * The primary HUD part, which draws from the commands alone and returns a rect.
 */
using UnityEngine;

namespace SeltaVel.Ui.HudSystem
{
  public interface IUiSinglePrimary<T> : IUiSingle<T>
  {
    Rect Draw (ICompositeCommands<T> commands);
  }
}

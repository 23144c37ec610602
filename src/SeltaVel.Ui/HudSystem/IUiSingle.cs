/*
 * A HUD part that can be linked to a composite command set.
 */
namespace SeltaVel.Ui.HudSystem
{
  public interface IUiSingle<T>
  {
    void Link (ICompositeCommands<T> composite);
  }
}

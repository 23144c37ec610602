/*
 * Whether an entry is added, replaces another, or goes with the current one.
 */
namespace SeltaVel.Ui.Displayer.Internal
{
  public enum AddReplace
  {
    Add,
    Replace,
    WithCurrent,
  }
}

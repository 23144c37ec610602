/*
 * Outcome of handling Escape: an action was performed, nothing was done, or Escape is locked.
 */
namespace SeltaVel.Ui.Displayer
{
  public enum EscapePressedResult
  {
    ActionPerformed,
    NothingDone,
    EscapeLocked,
  }
}

/*
 * Node layers: Jobs is 0, Blocks is 1, and Constant is fixed at 10.
 */
namespace SeltaVel.Ui.Special.ButtonsAndBars
{
  public enum NodeLayer
  {
    Jobs,
    Blocks,
    Constant = 10,
  }
}

/*
 * Swap set choices: none or strategy.
 */
namespace SeltaVel.Ui.Displayer
{
  public enum enumGUISwapSets
  {
    none,
    strategy,
  }
}

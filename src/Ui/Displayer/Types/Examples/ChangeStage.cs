/*
 * Stages of a change: initial, middle or final.
 */
namespace Ui.Displayer.Types.Examples
{
  public enum ChangeStage
  {
    Initial,
    Middle,
    Final,
  }
}

/*
 * Records why a tab lost selection: either the GUI was deactivated or another tab was selected.
 */
namespace SeltaVel.Ui.Consoles
{
  public enum OnDeselectTabSource
  {
    DeactivateGui,
    SelectOtherTab,
  }
}

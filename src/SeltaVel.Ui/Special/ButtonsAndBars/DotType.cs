/*
 * Layout of dots: as a list or radially.
 */
namespace SeltaVel.Ui.Special.ButtonsAndBars
{
  public enum DotType
  {
    List,
    Radial,
  }
}

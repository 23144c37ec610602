/*
 * Two settable flags: whether camo is active and whether to paint over it.
 */
namespace SeltaVel.Ui.Special.PopUps.Internal
{
  public interface ICamoFlagControl
  {
    bool CamoActive { get; set; }

    bool PaintOverCamo { get; set; }
  }
}

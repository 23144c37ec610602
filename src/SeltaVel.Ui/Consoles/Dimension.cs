/*
 * Tells whether a size applies along the width or along the height, as ISizing reports.
 */
using SeltaVel.PlayerProfiles;

namespace SeltaVel.Ui.Consoles
{
  public enum Dimension
  {
    Width,
    Height,
  }
}

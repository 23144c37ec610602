/*
 * A length along one Dimension, readable as a fraction, in pixels or scaled; another size can be
 * added to it.
 */
using SeltaVel.PlayerProfiles;

namespace SeltaVel.Ui.Consoles
{
  public interface ISizing
  {
    float Fractional { get; }

    float Pixels { get; }

    float Scaled { get; }

    void Add (ISizing additionalSize);

    Dimension Dimension { get; }
  }
}

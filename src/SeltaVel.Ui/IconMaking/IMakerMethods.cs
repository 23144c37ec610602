/*
 * Builds a ModableIcons set from parameters and reports test output through a callback.
 */
using System;
using SeltaVel.PlayerProfiles;

namespace SeltaVel.Ui.IconMaking
{
  public interface IMakerMethods
  {
    ModableIcons Make (IconSetParameters p, Action<IconDesigner, string> onTest);
  }
}

/*
 * Looks up a texture source by Guid and returns whether one was found.
 */
using System;

namespace SeltaVel.Ui.Elements
{
  public interface IGuidToTexSource
  {
    bool Find (Guid guid, out ITexSource texSource);
  }
}

/*
 * Chooses a random texture from the assets tagged #background, optionally limited to personal
 * ones. It returns false with a null texture when the lookup fails or finds nothing.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Core.ImageFinder;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.BackgroundDisplays
{
  public static class ImagerySelector
  {
    private static System.Random _rnd = new System.Random();

    public static bool GetImage (out Texture2D tex, bool personalOnly)
    {
      List<IImage> assets;
      if (AssetFinder<IImageSource, IImage>.FindTag ("#background", personalOnly, out assets) && assets.Count > 0)
      {
        return assets[ImagerySelector._rnd.Next (assets.Count)].GetBaseType (out tex);
      }
      tex = null;
      return false;
    }
  }
}

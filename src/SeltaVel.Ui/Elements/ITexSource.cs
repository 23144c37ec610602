/*
 * Supplies a normal texture and a mouse-over texture, each with a flag saying whether it was
 * returned.
 */
using UnityEngine;

namespace SeltaVel.Ui.Elements
{
  public interface ITexSource
  {
    Texture2D Texture { get; }

    Texture2D TextureMouseOver { get; }

    bool TextureReturned { get; }

    bool TextureMouseOverReturned { get; }
  }
}

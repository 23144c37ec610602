/*
 * Something the UI can show with normal and mouse-over textures. It carries an id, flags for
 * selectability and AI availability, and flags for faces and face parts.
 */
using SeltaVel.Core.Id;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Interfaces
{
  public interface IUiElement
  {
    Texture2D Texture { get; }

    Texture2D TextureMouseOver { get; }

    ComponentId ComponentId { get; set; }

    bool IsTaggedAsUnselectable { get; }

    bool IsNotPartOfAFace { get; }

    bool IsFace { get; }

    bool IsNose { get; }

    bool IsEye { get; }

    bool IsMouth { get; }

    bool IsAvailableForAi { get; set; }
  }
}

/*
 * A mouse event snapshot: button, press type, screen, scaled and area positions, and the frame
 * counter.
 */
using UnityEngine;

namespace SeltaVel.Ui
{
  public interface IOurMouseEvent
  {
    MouseButton Button { get; }

    MousePressType PressType { get; }

    Vector2 ScreenPosition { get; }

    Vector2 ScaledPosition { get; }

    ulong FrameCounter { get; }

    Vector2 ThisAreaPosition { get; }
  }
}

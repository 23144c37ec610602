/*
 * A key event snapshot: press type, key, modifiers, the name of the focused control, and the frame
 * counter.
 */
using SeltaVel.PlayerProfiles;
using UnityEngine;

namespace SeltaVel.Ui
{
  public interface IOurKeyEvent
  {
    KeyPressType PressType { get; }

    KeyCode KeyCode { get; }

    KeyMod KeyMod { get; }

    string FocusedControlName { get; }

    ulong FrameCounter { get; }
  }
}

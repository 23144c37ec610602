/*
 * The side of a GUI that the display system drives. It covers activation callbacks, drawing,
 * Escape, the fixed, normal and late update hooks that run while active, stacking events, getting
 * and setting rects, and subject matching.
 */
using System.Collections.Generic;
using SeltaVel.Core.Timing;
using UnityEngine;

namespace SeltaVel.Ui.Displayer.Types
{
  public interface IGui_GuiSystem
  {
    void OnActivateGui();

    void OnDeactivateGui();

    void OnGui();

    void EscapePressed();

    void FixedUpdateWhenActive (ITimeStep t);

    void UpdateWhenActive (ITimeStep t);

    void LateUpdateWhenActive();

    GuiSettings GuiSettings { get; }

    void FallenIntoStack();

    void RisenOutOfStack();

    void ClosureOfOtherSimultaneousUi();

    List<Rect> GetRects();

    void SetRects (List<Rect> rects);

    bool IsThisYourSubject (object subject);
  }
}

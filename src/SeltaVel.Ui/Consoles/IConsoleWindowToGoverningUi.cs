/*
 * Calls a console window makes back to its hosting UI: passing focus on, reporting a close, asking
 * for rebuilds, listing rects, and deactivating the GUI (Standard by default).
 */
using System.Collections.Generic;
using SeltaVel.Ui.Displayer;
using UnityEngine;

namespace SeltaVel.Ui.Consoles
{
  public interface IConsoleWindowToGoverningUi
  {
    void CycleFocusFrom (ConsoleWindow cycleFrom);

    List<Rect> GetRects();

    bool OnBeforeWindowClose();

    void WindowClosed (ConsoleWindow closedWindow);

    void TriggerRebuild();

    void TriggerScreenRebuild();

    bool DeactivateGui (GuiDeactivateType type = GuiDeactivateType.Standard);
  }
}

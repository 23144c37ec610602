/*
 * One entry on a console screen. It draws itself with built styles and parses text input into a
 * result and an outcome string. It also exposes keys, a display string and a tooltip, estimates
 * its size, and carries optional overrides for wrapping, sizing and alignment. A conditional
 * display function can be attached fluently.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Core;
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;

namespace SeltaVel.Ui.Consoles
{
  public interface IInterpretter
  {
    void Draw (SO_BuiltUi styles);

    bool ProcessInput (string input, bool apply, ref string outcome);

    bool Interprettable { get; }

    string GetDisplayString();

    string ToolTipCode { get; }

    List<string> GetKeyStrings();

    string GetKeyString (string key);

    string PrimaryKey { get; }

    Vector2 EstimateRectRequired();

    IInterpretter SetConditionalDisplayFunction (Func<bool> fn);

    bool ShouldIDisplay();

    IToolTip GetToolTip { get; }

    bool? WrapText { get; set; }

    ISizing PrescribedWidth { get; set; }

    ISizing PrescribedHeight { get; set; }

    TextAnchor? Justify { get; set; }
  }
}

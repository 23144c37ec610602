/*
 * A window rectangle in Unity GUI coordinates. It can be kept on screen, set from a resizer rect,
 * held to minimum sizes or grown, and can give the header area for a number of buttons.
 */
using SeltaVel.Ui.Consoles.Styles;
using UnityEngine;

namespace SeltaVel.Ui.Consoles
{
  public interface IRectangle
  {
    Rect GetRectUnity();

    void PutOnScreen (Rect movedPanel, ISizing minWindowWidth, ISizing minWindowHeight);

    Rect GetResizerUnityRect();

    void EnsureSize (ISizing minWidth, ISizing minHeight);

    void SetByResizerRect (Rect unityResizerRect, ISizing minWidth, ISizing minHeight);

    void MinimiseSize (ISizing width, ISizing height);

    Rect GetFullRequiredRectUnity();

    void AddSize (ISizing horizontal, ISizing vertical);

    Rect GetHeaderUnityRect (int buttons);
  }
}

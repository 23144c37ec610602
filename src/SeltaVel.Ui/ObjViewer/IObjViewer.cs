/*
 * Shows a 3D object in a screen rect until EndDisplay is called. The object comes either from an
 * item or from a transform with a finished check. The camera distance can be set.
 */
using System;
using UnityEngine;

namespace SeltaVel.Ui.ObjViewer
{
  public interface IObjViewer
  {
    bool IsEmpty { get; }

    void BeginDisplay (IItemToDisplay item, Rect displayRectangle);

    void BeginDisplay (Transform objectToDisplay, Rect displayRectangle, Func<bool> fnDisplayFinished);

    void EndDisplay();

    float DistanceFromCamera { set; }

    GameObject GetDisplayedObject();
  }
}

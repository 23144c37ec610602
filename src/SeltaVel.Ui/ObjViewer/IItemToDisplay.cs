/*
 * An item that can build a simple render object and report its maximum dimension.
 */
using UnityEngine;

namespace SeltaVel.Ui.ObjViewer
{
  public interface IItemToDisplay
  {
    GameObject BuildASimpleRender();

    float GetMaximumDimension();
  }
}

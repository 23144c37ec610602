/*
 * A production event: its world position, the time since it happened, its quantity and its
 * commodity.
 */
using UnityEngine;

namespace SeltaVel.Ui.Special.ViewingProduction
{
  public interface IProductionNote
  {
    Vector3 GameWorldPosition();

    float TimeSinceProduction { get; }

    object Quantity { get; }

    IResourceForProductionOverlay Commodity { get; }
  }
}

/*
 * A commodity as shown in the overlay: its component id and its unit text.
 */
using SeltaVel.Core.Id;

namespace SeltaVel.Ui.Special.ViewingProduction
{
  public interface IResourceForProductionOverlay
  {
    ComponentId ComponentId { get; }

    string UnitString { get; }
  }
}

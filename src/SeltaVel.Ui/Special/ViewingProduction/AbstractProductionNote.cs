using UnityEngine;

namespace SeltaVel.Ui.Special.ViewingProduction
{
    public abstract class AbstractProductionNote : IProductionNote
    {
        public float TimeOfProduction { get; private set; }

        /// <summary>
        /// Uses real time, so the age keeps growing while Time.timeScale is zero or changed.
        /// </summary>
        public float TimeSinceProduction => Time.realtimeSinceStartup - TimeOfProduction;

        // The resource that has been produced
        public IResourceForProductionOverlay Commodity { get; protected set; }

        // The amount of the resource that has been produced: this is an object so we can cope with doubles or ints
        public object Quantity { get; protected set; }

        public AbstractProductionNote(IResourceForProductionOverlay commodity, object quantity)
        {
            // Stamped at construction, so a note built before it is shown has already aged.
            TimeOfProduction = Time.realtimeSinceStartup;

            Commodity = commodity;
            Quantity = quantity;
        }

        public abstract Vector3 GameWorldPosition();
    }
}

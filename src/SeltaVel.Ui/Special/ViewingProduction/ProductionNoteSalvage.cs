using UnityEngine;

namespace SeltaVel.Ui.Special.ViewingProduction
{
    public class ProductionNoteSalvage : AbstractProductionNote
    {
        private Vector3 _position;

        public ProductionNoteSalvage(IResourceForProductionOverlay commodity, object quantity, Vector3 gamePosition, int commodityIndex) : base(commodity, quantity)
        {
            // Each commodity index lifts the note one world unit, so notes at the same spot stack.
            // Index 2 sits 2 units up.
            _position = gamePosition + Vector3.up * commodityIndex;
        }

        // Get the position in game world stuff where this production note should go
        public override Vector3 GameWorldPosition()
        {
            return _position;
        }
    }
}

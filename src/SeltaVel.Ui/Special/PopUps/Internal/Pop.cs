/*
 * Shared popup state: Done becomes true when the popup should be dismissed.
 */
using SeltaVel.Ui.Special.PopUps.Internal;
using SeltaVel.PlayerProfiles;
using SeltaVel.Ui.Special.PopUps;

namespace SeltaVel.Ui.Special.PopUps.Internal
{
    public class Pop
    {
        public bool Done
        {
            get; set;
        }
    }
}

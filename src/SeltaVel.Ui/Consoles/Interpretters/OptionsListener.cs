using UnityEngine;

namespace SeltaVel.Ui.Consoles.Interpretters
{
    /// <summary>A key pressed on an input Unity's events do not carry (a joystick), handed to the key listeners in the frame it happened.</summary>
    public static class OptionsListener
    {
        /// <summary>
        /// KeyCode.None means no external press is pending.
        /// </summary>
        public static KeyCode ExternalPress { get; set; } = KeyCode.None;

        /// <summary>
        /// The frame in which ExternalPress was set; a press from another frame is stale.
        /// </summary>
        public static ulong ExternalPressFrame { get; set; }
    }
}

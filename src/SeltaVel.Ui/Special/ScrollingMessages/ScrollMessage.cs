/*
 * Holds one queued ticker message: its text, an optional placement rect, and the scroll offset and
 * started flag that the ticker updates while showing it.
 */
using UnityEngine;

namespace SeltaVel.Ui.Special.ScrollingMessages
{
    public class ScrollMessage
    {
        public string TextToDisplay { get; private set; }

        public Rect OverridenRect = new Rect(0, 0, 0, 0);

        public ScrollMessage(string text)
        {
            TextToDisplay = text;
        }

        /// <summary>
        /// An all-zero rect means no override is set.
        /// </summary>
        public bool IsRectOverriden => OverridenRect != new Rect(0, 0, 0, 0);

        public float Shift { get; set; }

        public bool Started { get; set; }
    }
}

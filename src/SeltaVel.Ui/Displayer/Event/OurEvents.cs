/*
 * Two read-only records of an input event, each stamped with a frame counter so a listener can
 * tell which frame it belongs to. The mouse event keeps only the raw screen position and works out
 * the other positions on each read.
 */
using SeltaVel.PlayerProfiles;
using UnityEngine;

namespace SeltaVel.Ui.Displayer.Event
{
    /// <summary>A key going down or up, with the text control that had focus.</summary>
    public class OurKeyEvent : IOurKeyEvent
    {
        public OurKeyEvent(KeyPressType pressType, KeyCode keyCode, KeyMod keyMod, string focusedControlName, ulong frameCounter)
        {
            PressType = pressType;
            KeyCode = keyCode;
            KeyMod = keyMod;
            FocusedControlName = focusedControlName;
            FrameCounter = frameCounter;
        }

        public KeyPressType PressType { get; }

        public KeyCode KeyCode { get; }

        public KeyMod KeyMod { get; }

        public string FocusedControlName { get; }

        public ulong FrameCounter { get; }
    }

    /// <summary>A mouse button going down or up at a point on the screen.</summary>
    public class OurMouseEvent : IOurMouseEvent
    {
        public OurMouseEvent(MouseButton button, MousePressType pressType, Vector2 screenPosition, ulong frameCounter)
        {
            Button = button;
            PressType = pressType;
            ScreenPosition = screenPosition;
            FrameCounter = frameCounter;
        }

        public MouseButton Button { get; }

        public MousePressType PressType { get; }

        public Vector2 ScreenPosition { get; }

        /// <summary>
        /// Maps to a 1280 by 800 reference size from the current screen size: x 960 on a 1920-wide
        /// screen gives 640.
        /// </summary>
        public Vector2 ScaledPosition => new Vector2(ScreenPosition.x * 1280f / Screen.width, ScreenPosition.y * 800f / Screen.height);

        public ulong FrameCounter { get; }

        /// <summary>
        /// Converted into the GUI area active at the time of reading, so the result depends on
        /// where in the GUI pass it is read.
        /// </summary>
        public Vector2 ThisAreaPosition => GUIUtility.ScreenToGUIPoint(ScreenPosition);
    }
}

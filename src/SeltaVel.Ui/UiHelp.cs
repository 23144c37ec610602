using System;
using SeltaVel.Ui.Elements;
using UnityEngine;

namespace SeltaVel.Ui
{
    /// <summary>Small helpers the GUI code shares: mouse buttons to inputs, rects on screen, layout errors.</summary>
    public static class UiHelp
    {
        /// <summary>IMGUI throws when a layout pass and the next event disagree (a control drawn in one and not the other); the next frame puts it right.</summary>
        public static void CatchUiErorrs(ArgumentException exception)
        {
            Debug.LogWarning("GUI layout error, redrawn next frame: " + exception.Message);
        }

        /// <summary>
        /// Button 0 maps to enum value 1, up to button 5 mapping to 6. Any other number gives None.
        /// </summary>
        public static InputType EventMouseToEnum(int button)
        {
            return button >= 0 && button <= 5 ? (InputType)(button + 1) : InputType.None;
        }

        public static KeyCode EventMouseToKeyCode(int button)
        {
            // Clamped, so button 7 or higher gives Mouse6 and a negative button gives Mouse0.
            return KeyCode.Mouse0 + Mathf.Clamp(button, 0, 6);
        }

        public static Rect GetLastRectOnScreen()
        {
            var r = GUILayoutUtility.GetLastRect();
            // Only the position is converted. Width and height stay in GUI units.
            var position = GUIUtility.GUIToScreenPoint(r.position);
            return new Rect(position.x, position.y, r.width, r.height);
        }
    }
}

/*
 * A button that reports a click only when the press starts inside its bounds and the release also
 * lands inside them. It holds the press through Unity's hotControl between the two events. Each
 * Draw call sets the static mouseOver from a raw pointer test.
 */
using System;
using UnityEngine;

namespace SeltaVel.Ui.Layouts
{
    public class GoodButton
    {
        public static bool Draw(Rect bounds, GUIContent content, GUIStyle style)
        {
            // The control id is seeded from the rect's hash, so buttons with identical bounds
            // share a seed.
            int controlID = GUIUtility.GetControlID(bounds.GetHashCode(), FocusType.Passive);
            bool isHover = bounds.Contains(Event.current.mousePosition);
            GoodButton.mouseOver = isHover;
            bool isActive = GUIUtility.hotControl == controlID;
            // While another control holds the press, this button is not highlighted.
            if (GUIUtility.hotControl != 0 && !isActive)
            {
                isHover = false;
            }
            if (Event.current.type == EventType.Repaint)
            {
                style.Draw(bounds, content, isHover, isActive, false, false);
            }
            EventType typeForControl = Event.current.GetTypeForControl(controlID);
            if (typeForControl != EventType.MouseDown)
            {
                if (typeForControl == EventType.MouseUp)
                {
                    if (GUIUtility.hotControl == controlID)
                    {
                        GUIUtility.hotControl = 0;
                    }
                    // A release outside the bounds returns false, which cancels the click.
                    if (isHover && bounds.Contains(Event.current.mousePosition))
                    {
                        return true;
                    }
                }
            }
            else if (isHover)
            {
                // A press inside claims hotControl, so the release is routed back here.
                GUIUtility.hotControl = controlID;
            }
            return false;
        }

        [NonSerialized]
        public static bool mouseOver;
    }
}

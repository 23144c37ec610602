using System;
using UnityEngine;

namespace SeltaVel.Ui.Layouts
{
    public class GoodButton
    {
        public static bool Draw(Rect bounds, GUIContent content, GUIStyle gUIStyle)
        {
            int controlID = GUIUtility.GetControlID(bounds.GetHashCode(), FocusType.Passive);
            bool flag = bounds.Contains(Event.current.mousePosition);
            GoodButton.mouseOver = flag;
            bool flag2 = GUIUtility.hotControl == controlID;
            if (GUIUtility.hotControl != 0 && !flag2)
            {
                flag = false;
            }
            EventType type = Event.current.type;
            if (type == EventType.Repaint)
            {
                gUIStyle.Draw(bounds, content, flag, flag2, false, false);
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
                    if (flag && bounds.Contains(Event.current.mousePosition))
                    {
                        return true;
                    }
                }
            }
            else if (flag)
            {
                GUIUtility.hotControl = controlID;
            }
            return false;
        }

        [NonSerialized]
        public static bool mouseOver;
    }
}

/*
 * Draws horizontal progress bars with Unity's immediate-mode GUI. First a full-width "off" box is
 * drawn. Then a clipping group sized to the filled fraction draws the "on" box over it, so only
 * the filled part of the second box shows. The layout variant lets GUILayout place its bar and
 * then reads back the rect it was given.
 */
using System;
using UnityEngine;

namespace SeltaVel.Ui.Layouts
{
    [Serializable]
    public class GUIBar
    {
        public void DrawBarTxt(Rect rect, float barDisplay, string txt, GUIStyle on, GUIStyle off)
        {
            // Passes white as the fill tint, which leaves the on style's own colours unchanged.
            this.DrawBarTxt(rect, barDisplay, txt, on, off, Color.white);
        }

        public void DrawBarTxt(Rect rect, float barDisplay, string txt, GUIStyle on, GUIStyle off, Color onColor)
        {
            GUIContent offContent;
            GUIContent onContent;
            // Both branches build the same text for both layers, so the 0.7 threshold does not
            // change what is drawn.
            if (barDisplay >= 0.7f)
            {
                offContent = new GUIContent(txt);
                onContent = new GUIContent(txt);
            }
            else
            {
                onContent = new GUIContent(txt);
                offContent = new GUIContent(txt);
            }
            GUI.BeginGroup(rect);
            GUI.Box(new Rect(0f, 0f, rect.width, rect.height), offContent, off);
            // The inner group clips to width * barDisplay. For example, a 200-wide bar at 0.25
            // shows 50 pixels of the on box; barDisplay is not clamped here.
            GUI.BeginGroup(new Rect(0f, 0f, rect.width * barDisplay, rect.height));
            GUI.backgroundColor = onColor;
            // This is drawn at full width inside the clipped group so its text and stretching
            // match the off box and get cut off rather than squeezed.
            GUI.Box(new Rect(0f, 0f, rect.width, rect.height), onContent, on);
            // GUI.backgroundColor is global, so it goes back to white or every later control would
            // be tinted.
            GUI.backgroundColor = Color.white;
            GUI.EndGroup();
            GUI.EndGroup();
        }

        public void DrawBarLayout(float fractionalFill, string text)
        {
            GUI.backgroundColor = Color.gray;
            GUILayout.Box(text, new GUILayoutOption[0]);
            // GetLastRect only returns the rect of the control just laid out, so it must come
            // right after the Box call.
            Rect lastRect = GUILayoutUtility.GetLastRect();
            GUI.BeginGroup(new Rect(lastRect.x, lastRect.y, lastRect.width * fractionalFill, lastRect.height));
            GUI.backgroundColor = Color.cyan;
            GUI.Box(new Rect(0f, 0f, lastRect.width, lastRect.height), text);
            GUI.EndGroup();
            GUI.backgroundColor = Color.white;
        }
    }
}

using System;
using UnityEngine;

namespace SeltaVel.Ui.Layouts
{
    [Serializable]
    public class GUIBar
    {
        public void DrawBarTxt(Rect R, float barDisplay, string txt, GUIStyle on, GUIStyle off)
        {
            this.DrawBarTxt(R, barDisplay, txt, on, off, Color.white);
        }

        public void DrawBarTxt(Rect R, float barDisplay, string txt, GUIStyle on, GUIStyle off, Color onColor)
        {
            GUIContent content;
            GUIContent content2;
            if (barDisplay >= 0.7f)
            {
                content = new GUIContent(txt);
                content2 = new GUIContent(txt);
            }
            else
            {
                content2 = new GUIContent(txt);
                content = new GUIContent(txt);
            }
            GUI.BeginGroup(R);
            GUI.Box(new Rect(0f, 0f, R.width, R.height), content, off);
            GUI.BeginGroup(new Rect(0f, 0f, R.width * barDisplay, R.height));
            GUI.backgroundColor = onColor;
            GUI.Box(new Rect(0f, 0f, R.width, R.height), content2, on);
            GUI.backgroundColor = Color.white;
            GUI.EndGroup();
            GUI.EndGroup();
        }

        public void DrawBarLayout(float fractionalFill, string text)
        {
            GUI.backgroundColor = Color.gray;
            GUILayout.Box(text, new GUILayoutOption[0]);
            Rect lastRect = GUILayoutUtility.GetLastRect();
            GUI.BeginGroup(new Rect(lastRect.x, lastRect.y, lastRect.width * fractionalFill, lastRect.height));
            GUI.backgroundColor = Color.cyan;
            GUI.Box(new Rect(0f, 0f, lastRect.width, lastRect.height), text);
            GUI.EndGroup();
            GUI.backgroundColor = Color.white;
        }
    }
}

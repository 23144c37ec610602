/*
 * Shared IMGUI helpers. There are buttons that run a callback, beep when clicked and show a tip
 * while hovered; labels centred on a screen point; two-column and title/info rows; and a close
 * button in a panel's top-right corner. Tips are matched through GUI.tooltip: each helper puts an
 * id string into its content's tooltip and compares it after drawing. Helpers that change a style
 * put back its original setting before returning.
 */
using System;
using SeltaVel.Core;
using SeltaVel.Core.UiSounds;
using SeltaVel.Ui.Resources;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Layouts
{
    public class GuiCommon
    {
        public static void SubTabButton(string name, bool current, Action selectionFn, IToolTip toolTip)
        {
            // The name is both the text and the tooltip id, so two buttons with the same name
            // share a tip.
            if (GUILayout.Button(new GUIContent(name, name), current ? "buttongreen" : "button", new GUILayoutOption[]
            {
                GUILayout.ExpandHeight(true)
            }))
            {
                selectionFn();
                GUISoundManager.GetSingleton().PlayBeep();
            }
            if (GUI.tooltip == name)
            {
                TipDisplayer.Instance.SetTip(toolTip);
            }
        }

        public static void Button(string name, bool current, Action selectionFn, ToolTip TT, GUIStyle styleSelected, GUIStyle styleUnselected)
        {
            // The "zz" prefix keeps this id apart from sub-tab buttons with the same name.
            if (GUILayout.Button(new GUIContent(name, "zz" + name), current ? styleSelected : styleUnselected, new GUILayoutOption[]
            {
                GUILayout.ExpandHeight(true)
            }))
            {
                selectionFn();
                GUISoundManager.GetSingleton().PlayBeep();
            }
            if (TT != null && GUI.tooltip == "zz" + name)
            {
                TipDisplayer.Instance.SetTip(TT);
            }
        }

        public static void SubTabExitButton(string name, Action selectionFn, ToolTip toolTip)
        {
            if (GUILayout.Button(new GUIContent(name, name), "buttonred", new GUILayoutOption[]
            {
                GUILayout.ExpandHeight(true)
            }))
            {
                selectionFn();
                GUISoundManager.GetSingleton().PlayBeep();
            }
            if (GUI.tooltip == name)
            {
                TipDisplayer.Instance.SetTip(toolTip);
            }
        }

        public static void DisplayCenteredMap(GUIContent content, GUIStyle style, Vector2 screenXY, float height)
        {
            int fontSize = style.fontSize;
            // Shrinks the font by height, treating any height below 1 as 1; size 24 at height 3
            // draws at 8. The original size goes back after drawing because the style is shared.
            style.fontSize = Mathf.RoundToInt(style.fontSize / Mathf.Max(1f, height));
            Vector2 size = style.CalcSize(content);
            // Offsetting by half the measured size centres the label on screenXY.
            GUI.Label(new Rect(screenXY.x - size.x / 2f, screenXY.y - size.y / 2f, size.x, size.y), content, style);
            style.fontSize = fontSize;
        }

        public static void DisplayCentered(GUIContent content, GUIStyle style, Vector2 screenXY)
        {
            Vector2 size = style.CalcSize(content);
            GUI.Label(new Rect(screenXY.x - size.x / 2f, screenXY.y - size.y / 2f, size.x, size.y), content, style);
        }

        public static void DisplayTwo(string first, string second, string ttId, ToolTip TT, GUIStyle style)
        {
            bool wordWrap = style.wordWrap;
            // Word wrap is off for both boxes so each stays on one line, with flexible space
            // between them.
            style.wordWrap = false;
            GUILayout.BeginHorizontal(new GUILayoutOption[0]);
            GUILayout.Box(new GUIContent(first, ttId), style, new GUILayoutOption[0]);
            GUILayout.FlexibleSpace();
            GUILayout.Box(new GUIContent(second, ttId), style, new GUILayoutOption[0]);
            GUILayout.EndHorizontal();
            style.wordWrap = wordWrap;
            if (GUI.tooltip == ttId)
            {
                TipDisplayer.Instance.SetTip(TT);
            }
        }

        public static void DisplayTitleAndIntendedInfo(string title, string info)
        {
            GUILayout.Label(title, R_Ui.SO_Text.Get().NotIndended, new GUILayoutOption[0]);
            GUILayout.Label(info, R_Ui.SO_Text.Get().Indented, new GUILayoutOption[0]);
        }

        public static string DisplayTitleAndIntendedInfoEditable(string title, string info)
        {
            GUILayout.Label(title, R_Ui.SO_Text.Get().NotIndended, new GUILayoutOption[0]);
            return GUILayout.TextField(info, R_Ui.SO_Text.Get().IndentedEditable, new GUILayoutOption[0]);
        }

        public static Rect GetCloseRect(int width)
        {
            // A 25-pixel square button 4 pixels in from the right edge; width 300 puts it at x
            // 271.
            return new Rect(width - 29, 5f, 25f, 25f);
        }

        public static bool DisplayCloseButton(int panelWidth)
        {
            return GUI.Button(GuiCommon.GetCloseRect(panelWidth), "", "close");
        }

        public static bool DisplayCloseButton(Rect panel)
        {
            // Same placement as GetCloseRect, but offset by the panel's own position. Rect is a
            // struct, so the caller's rect is not changed.
            panel.x += panel.width - 29f;
            panel.y += 5f;
            panel.width = 25f;
            panel.height = 25f;
            return GUI.Button(panel, "", "close");
        }
    }
}

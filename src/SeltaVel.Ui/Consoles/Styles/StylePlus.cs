/*
 * Wraps a Unity GUIStyle with a content texture and text and background tints, and draws IMGUI
 * labels, bars, buttons and text fields with it. Most draw methods bracket the GUI call with
 * SetOnceOffs, which applies the tints and any once-off wrap or alignment, and ResetOnceOffs,
 * which sets the global GUI colours back to white and restores the style, so a once-off value
 * affects only the next such draw. Buttons report the mouse button used, and only while the
 * scene-load darkening is below half.
 */
using SeltaVel.Core;
using SeltaVel.Ui.Tips;
using UnityEngine;
using SeltaVel.Core.UiSounds;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Special.Darkening;

namespace SeltaVel.Ui.Consoles.Styles
{
    [System.Serializable]
    public class StylePlus
    {
        public Texture2D Texture;
        public GUIStyle Style = new GUIStyle();
        public Color TextTint = UnityEngine.Color.white;
        public Color BackgroundTint = UnityEngine.Color.white;

        /// <summary>
        /// Tints for the next draw only; they multiply the persistent tints and go back to white
        /// after it.
        /// </summary>
        public Color TextTintOnceOff = UnityEngine.Color.white;
        public Color BackgroundTintOnceOff = UnityEngine.Color.white;
        public Color OverallTintOnceOff = UnityEngine.Color.white;

        /// <summary>
        /// Set these to request wrap or alignment for the next draw; during the draw each holds the
        /// style's previous value, which ResetOnceOffs restores before clearing it.
        /// </summary>
        public bool? WrapOnceOff = null;
        public TextAnchor? JustifyOnceOff = null;

        /// <summary>
        /// Copies the GUIStyle into a new instance so edits to the copy leave the source alone;
        /// tints and Texture are copied, and the once-off fields start at their defaults.
        /// </summary>
        public StylePlus(StylePlus toCopy)
        {
            Style = new GUIStyle(toCopy.Style);

            TextTint = toCopy.TextTint;
            BackgroundTint = toCopy.BackgroundTint;

            Texture = toCopy.Texture;
        }

        public StylePlus()
        {
        }

        /// <summary>
        /// Unlike TexPair.Build, this leaves alignment, font style, word wrap and Texture at their
        /// defaults and applies no font size factor.
        /// </summary>
        public StylePlus(TexPair texPair, int fontsize, RectOffset commonMargin, RectOffset commonPadding)
        {
            Style.normal.background = texPair.Normal;
            Style.normal.textColor = texPair.NormalColor;
            Style.hover.background = texPair.Hover;
            Style.hover.textColor = texPair.HoverColor;
            Style.border = texPair.Border;
            Style.fontSize = fontsize;
            Style.margin = commonMargin;
            Style.padding = commonPadding;
            TextTint = texPair.TextColor;
            BackgroundTint = texPair.BackgroundColor;
        }

        public void Rect(Rect r, string text, string tipCode = null)
        {
            SetOnceOffs();
            GUI.Label(r, new GUIContent(text, Texture, tipCode), Style);
            ResetOnceOffs();
        }

        public void Rect(Rect r, GUIContent content)
        {
            if (Texture != null)
            {
                content.image = Texture;
            }

            SetOnceOffs();
            GUI.Label(r, content, Style);
            ResetOnceOffs();
        }

        private void SetOnceOffs()
        {
            // Colours multiply per channel: a TextTint of (1, 0.5, 0.5, 1) with a once-off of (1,
            // 1, 1, 0.5) gives (1, 0.5, 0.5, 0.5).
            GUI.contentColor = TextTint*TextTintOnceOff;
            GUI.backgroundColor = BackgroundTint*BackgroundTintOnceOff;
            GUI.color = OverallTintOnceOff;

            if (WrapOnceOff == true)
            {
                WrapOnceOff = Style.wordWrap;
                Style.wordWrap = true;
            }
            else if (WrapOnceOff == false)
            {
                WrapOnceOff = Style.wordWrap;
                Style.wordWrap = false;
            }

            // Example: alignment MiddleCenter with JustifyOnceOff UpperLeft draws UpperLeft, while
            // JustifyOnceOff holds MiddleCenter until the reset.
            if (JustifyOnceOff.HasValue)
            {
                var temp = JustifyOnceOff.Value;
                JustifyOnceOff = Style.alignment;
                Style.alignment = temp;
            }
        }

        private void ResetOnceOffs()
        {
            // The global colours go to white, not to their earlier values, so a tint set on
            // GUI.color before the draw is gone after it.
            GUI.contentColor = Color.white;
            GUI.backgroundColor = Color.white;
            GUI.color = Color.white;

            TextTintOnceOff = Color.white;
            BackgroundTintOnceOff = Color.white;
            OverallTintOnceOff = Color.white;

            if (WrapOnceOff != null)
            {
                Style.wordWrap = (bool) WrapOnceOff;
                WrapOnceOff = null;
            }

            if (JustifyOnceOff != null)
            {
                Style.alignment = (TextAnchor) JustifyOnceOff;
                JustifyOnceOff = null;
            }
        }

        public void Layout(string text, string tooltip = null, params GUILayoutOption[] options)
        {
            SetOnceOffs();

            GUILayout.Label(new GUIContent(text, Texture, tooltip), Style, options);

            ResetOnceOffs();
        }

        public void Layout(GUIContent content, params GUILayoutOption[] options)
        {
            if (Texture != null)
            {
                content.image = Texture;
            }

            SetOnceOffs();

            GUILayout.Label(content, Style, options);

            ResetOnceOffs();
        }

        /// <summary>
        /// The fill is drawn at full width inside a group that is barFraction of the width wide, so
        /// its texture is clipped rather than squashed: a width of 200 and a fraction of 0.25 show
        /// 50 pixels of fill. Once-off fields are neither applied nor cleared here.
        /// </summary>
        public void Bar(Rect rectToUse, string barText, string tipCode, IToolTip tip, float barFraction, StylePlus fillStyle)
        {
            var mainText = new GUIContent(barText, Texture, tipCode);
            var fillText = new GUIContent(barText, fillStyle.Texture, tipCode);

            GUI.BeginGroup(rectToUse);

            GUI.Box(new Rect(0, 0, rectToUse.width, rectToUse.height), mainText, Style);

            GUI.BeginGroup(new Rect(0, 0, rectToUse.width*barFraction, rectToUse.height));
            GUI.Box(new Rect(0, 0, rectToUse.width, rectToUse.height), fillText, fillStyle.Style);
            GUI.EndGroup();

            GUI.EndGroup();

            if (tipCode == GUI.tooltip)
            {
                TipDisplayer.Instance.SetTip(tip);
            }
        }

        /// <summary>
        /// Presses count only while the scene-load darkening alpha is below 0.5; otherwise the
        /// click is dropped, with no beep and None returned.
        /// </summary>
        private bool ButtonPressable()
        {
            return PauseDarkeningGui.Instance.GetSceneLoadAlpha() < 0.5f;
        }

        public InputType LayoutButton(string text, string tooltip = null, params GUILayoutOption[] options)
        {
            return LayoutButton(new GUIContent(text, tooltip), options);
        }

        public InputType LayoutButton(GUIContent content, params GUILayoutOption[] options)
        {
            var ret = InputType.None;

            SetOnceOffs();

            // The style's Texture wins when set; the content's own image survives only when
            // Texture is null.
            if ((content.image == null) || (Texture != null))
            {
                content.image = Texture;
            }

            if (GUILayout.Button(content, Style, options))
            {
                if (ButtonPressable())
                {
                    GUISoundManager.GetSingleton().PlayBeep();
                    // UiHelp.EventMouseToEnum turns the mouse button that made the press into the
                    // returned InputType.
                    ret = UiHelp.EventMouseToEnum(Event.current.button);
                }
            }

            ResetOnceOffs();

            return ret;
        }

        public InputType RectButton(Rect rect, string text, string tooltip = null, IToolTip tip = null)
        {
            return RectButton(rect, new GUIContent(text, tooltip), tip);
        }

        public InputType RectButton(Rect rect, GUIContent content, IToolTip tip = null)
        {
            if (Texture != null)
            {
                content.image = Texture;
            }


            var ret = InputType.None;

            SetOnceOffs();

            if (GUI.Button(rect, content, Style))
            {
                if (ButtonPressable())
                {
                    GUISoundManager.GetSingleton().PlayBeep();
                    ret = UiHelp.EventMouseToEnum(Event.current.button);
                }
            }

            // The tip is passed on only when this button has a tooltip and IMGUI reports it as the
            // hovered one.
            if (content.tooltip != null)
            {
                if (GUI.tooltip == content.tooltip)
                {
                    TipDisplayer.Instance.SetTip(tip);
                }
            }

            ResetOnceOffs();

            return ret;
        }


        public string TextField(string myText, params GUILayoutOption[] options)
        {
            SetOnceOffs();
            myText = GUILayout.TextField(myText, Style, options);
            ResetOnceOffs();

            return myText;
        }

        public string TextArea(string myText, params GUILayoutOption[] options)
        {
            SetOnceOffs();
            myText = GUILayout.TextArea(myText, Style, options);
            ResetOnceOffs();

            return myText;
        }
    }
}

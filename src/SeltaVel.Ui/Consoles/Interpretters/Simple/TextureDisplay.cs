/*
 * Three texture elements, none of which respond to typed input: each has an empty key string and
 * reports no match during key processing. TextureDisplayScaled fits the texture to a fraction of
 * the master rect's width and derives the height from an aspect ratio. TextureDisplay draws at a
 * fixed pixel size. TextureDisplayLayout draws the texture as a clickable button whose height
 * follows any prescribed width. The scaled and layout variants skip drawing when the texture is
 * null.
 */
using System;
using System.Collections.Generic;
using SeltaVel.Ui.Consoles.Getters;
using SeltaVel.Ui.Consoles.Styles;
using SeltaVel.Ui.Elements;
using SeltaVel.Ui.Tips;
using UnityEngine;

namespace SeltaVel.Ui.Consoles.Interpretters.Simple
{
    public class TextureDisplayScaled : NoSubjectAbstract
    {
        private readonly IV<Texture> _texture;

        /// <summary>
        /// Fraction of MasterRect's width the texture may take up; 1 allows the full width.
        /// </summary>
        public float WidthFactor { get; set; } = 1;

        /// <summary>
        /// -1 marks "no ratio given", which tells Draw to use the texture's own width divided by
        /// its height.
        /// </summary>
        private readonly float _aspectRatio = -1;
        
        public TextureDisplayScaled(IV<Texture2D> tex, IV<Core.IToolTip> tooltip) : base(M.m(""), tooltip)
        {
            _aspectRatio = -1;
            
            _texture = tex;
        }
        
        public TextureDisplayScaled(IV<Texture2D> tex, float aspectRatio, IV<Core.IToolTip> tooltip) : base(M.m(""), tooltip)
        {
            _aspectRatio = aspectRatio;
            
            _texture = tex;
        }

        public override string GetKeyString(string key)
        {
            return "";
        }

        protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply, ref string outcome)
        {
            return false;
        }

        public override void Draw(SO_BuiltUi styles)
        {
            var style = ConsoleStyles.Instance.Styles.Display.TextureDisplay.Style;
          
            var tex = _texture.Get();

            // A null texture draws nothing, reserves no space and sets no tooltip.
            if (tex != null)
            {
                var ratio = _aspectRatio;

                if (ratio == -1)
                {
                    // The float cast avoids integer division: a 512x256 texture gives 2, not an
                    // integer result.
                    ratio = (float)tex.width / tex.height;
                }

                // The tint is global GUI state; it is restored to white right after the label so
                // later controls are not affected.
                GUI.backgroundColor = Color.Get();
                
                // The width is capped at the texture's own width, so the texture is never
                // stretched beyond its native width. For a 512x256 texture, a 800-pixel MasterRect
                // and a WidthFactor of 0.5, the width is min(512, 400) = 400 and the height is 400
                // / 2 = 200; with an aspect ratio of 4 given, the height would be 100.
                var width = Mathf.Min(tex.width, styles.MasterRect.width * WidthFactor);
                var height = width / ratio;
                
                GUILayout.Label(new GUIContent("", tex, ToolTipCode), style, GUILayout.Width(width), GUILayout.Height(height));

                GUI.backgroundColor = UnityEngine.Color.white;
                
                if (GUI.tooltip == ToolTipCode)
                {
                    TipDisplayer.Instance.SetTip(GetToolTip);
                }
            }
        }
    }
    
    public class TextureDisplay : NoSubjectAbstract
    {
        private readonly IV<Texture2D> _texture;

        private int _width;

        private int _height;
        
        public TextureDisplay(IV<Texture2D> tex, int width, int height, IV<Core.IToolTip> tooltip) : base(M.m(""), tooltip)
        {
            _width = width;
            _height = height;

            _texture = tex;
        }

        public override string GetKeyString(string key)
        {
            return "";
        }

        protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply, ref string outcome)
        {
            return false;
        }

        public override void Draw(SO_BuiltUi styles)
        {
            var style = ConsoleStyles.Instance.Styles.Display.TextureDisplay.Style;
            
            // There is no null check here, so the fixed-size label is laid out whatever the getter
            // returns.
            GUILayout.Label(new GUIContent("", _texture.Get(), ToolTipCode), style, GUILayout.Width(_width), GUILayout.Height(_height));

            if (GUI.tooltip == ToolTipCode)
            {
                TipDisplayer.Instance.SetTip(GetToolTip);
            }
        }
    }

    public class TextureDisplayLayout : NoSubjectAbstract
    {
        private readonly IV<Texture2D> _texture;

        /// <summary>
        /// Receives the input type and is called only for left or right clicks.
        /// </summary>
        public Action<InputType> OnClick { get; set; } = null;

        public TextureDisplayLayout(IV<Texture2D> tex, IV<Core.IToolTip> tooltip) : base(M.m(""), tooltip)
        {
            _texture = tex;
        }

        public override string GetKeyString(string key)
        {
            return "";
        }

        protected override bool ProcessInputOnceKeyFound(List<string> wordsInInputExcludingKey, bool apply,
            ref string outcome)
        {
            return false;
        }

        public override void Draw(SO_BuiltUi styles)
        {
            var style = ConsoleStyles.Instance.Styles.Display.TextureDisplay;

            var tex = _texture.Get();

            if (tex != null)
            {
                if (PrescribedWidth != null)
                {
                    // Keeps the texture's proportions by setting the height to the width times the
                    // texture's height divided by its width: a 300-pixel width on a 512x256
                    // texture gives 150. This line runs before GetOptions so the new height is
                    // included, and it overwrites any height set by the caller.
                    PrescribedHeight = new PixelSizing(PrescribedWidth.Pixels * tex.height / tex.width, Dimension.Height);
                }

                var button = style.LayoutButton(new GUIContent("", tex, ToolTipCode), GetOptions());

                // All other input types are ignored.
                if (button == InputType.LeftClick || button == InputType.RightClick)
                {
                    OnClick?.Invoke(button);
                }

                if (GUI.tooltip == ToolTipCode)
                {
                    TipDisplayer.Instance.SetTip(GetToolTip);
                }
            }
        }
    }
}

// Stand-in for the Unity engine (UnityEngine): not Unity's code; plain, does only what SeltaVel.Ui calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// A set of styles. The stand-in's standard skin has Unity's standard style names with plain values; a custom
    /// style asked for by a name the skin lacks (GetStyle/FindStyle) is made, kept and returned.
    /// </summary>
    [Serializable]
    public sealed class GUISkin : ScriptableObject
    {
        public Font font { get; set; }
        public GUIStyle box { get; set; } = new GUIStyle();
        public GUIStyle button { get; set; } = new GUIStyle();
        public GUIStyle toggle { get; set; } = new GUIStyle();
        public GUIStyle label { get; set; } = new GUIStyle();
        public GUIStyle textField { get; set; } = new GUIStyle();
        public GUIStyle textArea { get; set; } = new GUIStyle();
        public GUIStyle window { get; set; } = new GUIStyle();
        public GUIStyle horizontalSlider { get; set; } = new GUIStyle();
        public GUIStyle horizontalSliderThumb { get; set; } = new GUIStyle();
        public GUIStyle verticalSlider { get; set; } = new GUIStyle();
        public GUIStyle verticalSliderThumb { get; set; } = new GUIStyle();
        public GUIStyle horizontalScrollbar { get; set; } = new GUIStyle();
        public GUIStyle horizontalScrollbarThumb { get; set; } = new GUIStyle();
        public GUIStyle horizontalScrollbarLeftButton { get; set; } = new GUIStyle();
        public GUIStyle horizontalScrollbarRightButton { get; set; } = new GUIStyle();
        public GUIStyle verticalScrollbar { get; set; } = new GUIStyle();
        public GUIStyle verticalScrollbarThumb { get; set; } = new GUIStyle();
        public GUIStyle verticalScrollbarUpButton { get; set; } = new GUIStyle();
        public GUIStyle verticalScrollbarDownButton { get; set; } = new GUIStyle();
        public GUIStyle scrollView { get; set; } = new GUIStyle();
        public GUIStyle[] customStyles { get; set; } = new GUIStyle[0];

        private IEnumerable<KeyValuePair<string, GUIStyle>> Standard()
        {
            yield return new KeyValuePair<string, GUIStyle>("box", box);
            yield return new KeyValuePair<string, GUIStyle>("button", button);
            yield return new KeyValuePair<string, GUIStyle>("toggle", toggle);
            yield return new KeyValuePair<string, GUIStyle>("label", label);
            yield return new KeyValuePair<string, GUIStyle>("textfield", textField);
            yield return new KeyValuePair<string, GUIStyle>("textarea", textArea);
            yield return new KeyValuePair<string, GUIStyle>("window", window);
            yield return new KeyValuePair<string, GUIStyle>("horizontalslider", horizontalSlider);
            yield return new KeyValuePair<string, GUIStyle>("horizontalsliderthumb", horizontalSliderThumb);
            yield return new KeyValuePair<string, GUIStyle>("verticalslider", verticalSlider);
            yield return new KeyValuePair<string, GUIStyle>("verticalsliderthumb", verticalSliderThumb);
            yield return new KeyValuePair<string, GUIStyle>("horizontalscrollbar", horizontalScrollbar);
            yield return new KeyValuePair<string, GUIStyle>("horizontalscrollbarthumb", horizontalScrollbarThumb);
            yield return new KeyValuePair<string, GUIStyle>("horizontalscrollbarleftbutton", horizontalScrollbarLeftButton);
            yield return new KeyValuePair<string, GUIStyle>("horizontalscrollbarrightbutton", horizontalScrollbarRightButton);
            yield return new KeyValuePair<string, GUIStyle>("verticalscrollbar", verticalScrollbar);
            yield return new KeyValuePair<string, GUIStyle>("verticalscrollbarthumb", verticalScrollbarThumb);
            yield return new KeyValuePair<string, GUIStyle>("verticalscrollbarupbutton", verticalScrollbarUpButton);
            yield return new KeyValuePair<string, GUIStyle>("verticalscrollbardownbutton", verticalScrollbarDownButton);
            yield return new KeyValuePair<string, GUIStyle>("scrollview", scrollView);
        }

        /// <summary>The style of that name (ignoring case); made and added to customStyles when the skin lacks it.</summary>
        public GUIStyle FindStyle(string styleName)
        {
            if (styleName == null)
            {
                return null;
            }
            foreach (KeyValuePair<string, GUIStyle> pair in Standard())
            {
                if (string.Equals(pair.Key, styleName, StringComparison.OrdinalIgnoreCase))
                {
                    return pair.Value;
                }
            }
            if (customStyles == null)
            {
                customStyles = new GUIStyle[0];
            }
            foreach (GUIStyle style in customStyles)
            {
                if (style != null && string.Equals(style.name, styleName, StringComparison.OrdinalIgnoreCase))
                {
                    return style;
                }
            }
            // A name found in neither the standard styles nor customStyles makes a new style here,
            // appended to customStyles and returned, so repeated lookups of the same name give
            // that same style; Unity's FindStyle instead returns null for a missing name and adds
            // nothing to the skin.
            GUIStyle made = new GUIStyle();
            made.name = styleName;
            GUIStyle[] grown = new GUIStyle[customStyles.Length + 1];
            Array.Copy(customStyles, grown, customStyles.Length);
            grown[customStyles.Length] = made;
            customStyles = grown;
            return made;
        }

        public GUIStyle GetStyle(string styleName)
        {
            // Unity's GetStyle logs a warning for a name the skin lacks rather than adding a
            // style; this stub gives the same result as FindStyle, so a missing name quietly grows
            // customStyles.
            return FindStyle(styleName);
        }

        public IEnumerator<GUIStyle> GetEnumerator()
        {
            foreach (KeyValuePair<string, GUIStyle> pair in Standard())
            {
                yield return pair.Value;
            }
            foreach (GUIStyle style in customStyles)
            {
                yield return style;
            }
        }

        private static GUIStyle Make(string name, int l, int r, int t, int b, int ml, int mr, int mt, int mb, TextAnchor alignment, bool wordWrap, bool stretchWidth)
        {
            GUIStyle s = new GUIStyle();
            s.name = name;
            s.padding = new RectOffset(l, r, t, b);
            s.margin = new RectOffset(ml, mr, mt, mb);
            s.alignment = alignment;
            s.wordWrap = wordWrap;
            s.stretchWidth = stretchWidth;
            s.normal.textColor = new Color(0.9f, 0.9f, 0.9f, 1f);
            s.hover.textColor = Color.white;
            s.active.textColor = Color.white;
            s.focused.textColor = Color.white;
            s.onNormal.textColor = new Color(0.9f, 0.9f, 0.9f, 1f);
            s.onHover.textColor = Color.white;
            s.onActive.textColor = Color.white;
            s.onFocused.textColor = Color.white;
            return s;
        }

        /// <summary>A skin with the standard styles, plain values close to Unity's default skin.</summary>
        internal static GUISkin CreateStandard()
        {
            GUISkin skin = (GUISkin)CreateInstance(typeof(GUISkin));
            skin.name = "Standard";
            skin.box = Make("box", 4, 4, 4, 4, 4, 4, 4, 4, TextAnchor.UpperCenter, false, true);
            skin.button = Make("button", 6, 6, 3, 3, 4, 4, 2, 2, TextAnchor.MiddleCenter, false, true);
            skin.toggle = Make("toggle", 15, 0, 3, 0, 4, 4, 2, 2, TextAnchor.UpperLeft, false, false);
            skin.label = Make("label", 2, 2, 1, 2, 4, 4, 2, 2, TextAnchor.UpperLeft, true, true);
            skin.textField = Make("textfield", 3, 3, 3, 3, 4, 4, 2, 2, TextAnchor.UpperLeft, false, true);
            skin.textField.clipping = TextClipping.Clip;
            skin.textArea = Make("textarea", 3, 3, 3, 3, 4, 4, 2, 2, TextAnchor.UpperLeft, true, true);
            skin.textArea.clipping = TextClipping.Clip;
            skin.window = Make("window", 8, 8, 20, 8, 0, 0, 0, 0, TextAnchor.UpperCenter, false, true);
            skin.window.border = new RectOffset(8, 8, 18, 8);
            skin.horizontalSlider = Make("horizontalslider", -1, -1, 0, 0, 4, 4, 4, 4, TextAnchor.UpperLeft, false, true);
            skin.horizontalSlider.fixedHeight = 12f;
            skin.horizontalSliderThumb = Make("horizontalsliderthumb", 7, 7, 0, 0, 0, 0, 0, 0, TextAnchor.UpperLeft, false, false);
            skin.horizontalSliderThumb.fixedWidth = 12f;
            skin.horizontalSliderThumb.fixedHeight = 12f;
            skin.verticalSlider = Make("verticalslider", 0, 0, -1, -1, 4, 4, 4, 4, TextAnchor.UpperLeft, false, false);
            skin.verticalSlider.fixedWidth = 12f;
            skin.verticalSlider.stretchHeight = true;
            skin.verticalSliderThumb = Make("verticalsliderthumb", 0, 0, 7, 7, 0, 0, 0, 0, TextAnchor.UpperLeft, false, false);
            skin.verticalSliderThumb.fixedWidth = 12f;
            skin.verticalSliderThumb.fixedHeight = 12f;
            skin.horizontalScrollbar = Make("horizontalscrollbar", 0, 0, 0, 0, 4, 4, 1, 4, TextAnchor.UpperLeft, false, true);
            skin.horizontalScrollbar.fixedHeight = 15f;
            skin.horizontalScrollbarThumb = Make("horizontalscrollbarthumb", 6, 6, 0, 0, 0, 0, 1, 4, TextAnchor.UpperLeft, false, false);
            skin.horizontalScrollbarThumb.fixedHeight = 13f;
            skin.horizontalScrollbarLeftButton = Make("horizontalscrollbarleftbutton", 0, 0, 0, 0, 0, 0, 0, 0, TextAnchor.UpperLeft, false, false);
            skin.horizontalScrollbarRightButton = Make("horizontalscrollbarrightbutton", 0, 0, 0, 0, 0, 0, 0, 0, TextAnchor.UpperLeft, false, false);
            skin.verticalScrollbar = Make("verticalscrollbar", 0, 0, 0, 0, 1, 4, 4, 4, TextAnchor.UpperLeft, false, false);
            skin.verticalScrollbar.fixedWidth = 15f;
            skin.verticalScrollbar.stretchHeight = true;
            skin.verticalScrollbarThumb = Make("verticalscrollbarthumb", 0, 0, 6, 6, 1, 4, 0, 0, TextAnchor.UpperLeft, false, false);
            skin.verticalScrollbarThumb.fixedWidth = 13f;
            skin.verticalScrollbarUpButton = Make("verticalscrollbarupbutton", 0, 0, 0, 0, 0, 0, 0, 0, TextAnchor.UpperLeft, false, false);
            skin.verticalScrollbarDownButton = Make("verticalscrollbardownbutton", 0, 0, 0, 0, 0, 0, 0, 0, TextAnchor.UpperLeft, false, false);
            skin.scrollView = Make("scrollview", 0, 0, 0, 0, 0, 0, 0, 0, TextAnchor.UpperLeft, false, true);
            skin.scrollView.stretchHeight = true;
            skin.customStyles = new GUIStyle[0];
            return skin;
        }
    }
}

// Stand-in for the Unity engine (UnityEngine): not Unity's code; plain, does only what SeltaVel.Ui calls.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public enum TextAnchor
    {
        UpperLeft = 0,
        UpperCenter = 1,
        UpperRight = 2,
        MiddleLeft = 3,
        MiddleCenter = 4,
        MiddleRight = 5,
        LowerLeft = 6,
        LowerCenter = 7,
        LowerRight = 8
    }

    public enum FontStyle
    {
        Normal = 0,
        Bold = 1,
        Italic = 2,
        BoldAndItalic = 3
    }

    public enum ScaleMode
    {
        StretchToFill = 0,
        ScaleAndCrop = 1,
        ScaleToFit = 2
    }

    public enum ImagePosition
    {
        ImageLeft = 0,
        ImageAbove = 1,
        ImageOnly = 2,
        TextOnly = 3
    }

    public enum TextClipping
    {
        Overflow = 0,
        Clip = 1
    }

    public enum FocusType
    {
        Keyboard = 1,
        Passive = 2
    }

    /// <summary>How a style looks in one state.</summary>
    [Serializable]
    public sealed class GUIStyleState
    {
        public Texture2D background { get; set; }
        public Color textColor { get; set; } = Color.black;
        public Texture2D[] scaledBackgrounds { get; set; } = new Texture2D[0];

        internal GUIStyleState Copy()
        {
            GUIStyleState copy = new GUIStyleState();
            copy.background = background;
            copy.textColor = textColor;
            copy.scaledBackgrounds = scaledBackgrounds == null ? new Texture2D[0] : (Texture2D[])scaledBackgrounds.Clone();
            return copy;
        }
    }

    /// <summary>What a control shows: text, image and tooltip.</summary>
    [Serializable]
    public class GUIContent
    {
        private string m_Text = "";
        private string m_Tooltip = "";

        public GUIContent()
        {
        }

        public GUIContent(string text)
            : this(text, null, "")
        {
        }

        public GUIContent(Texture image)
            : this("", image, "")
        {
        }

        public GUIContent(string text, Texture image)
            : this(text, image, "")
        {
        }

        public GUIContent(string text, string tooltip)
            : this(text, null, tooltip)
        {
        }

        public GUIContent(Texture image, string tooltip)
            : this("", image, tooltip)
        {
        }

        public GUIContent(string text, Texture image, string tooltip)
        {
            this.text = text;
            this.image = image;
            this.tooltip = tooltip;
        }

        public GUIContent(GUIContent src)
        {
            text = src.m_Text;
            image = src.image;
            tooltip = src.m_Tooltip;
        }

        /// <summary>
        /// Each read builds a new empty content in this stub, while Unity's none is one shared
        /// static instance, so changes made to the returned object are lost here.
        /// </summary>
        public static GUIContent none => new GUIContent("");

        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }

        public Texture image { get; set; }

        public string tooltip
        {
            get { return m_Tooltip; }
            set { m_Tooltip = value ?? ""; }
        }

        /// <summary>
        /// Each call allocates a new content in this stub, while Unity's Temp overloads refill
        /// shared static instances, so here a result stays valid after a later Temp call.
        /// </summary>
        internal static GUIContent Temp(string t)
        {
            return new GUIContent(t);
        }

        internal static GUIContent Temp(Texture i)
        {
            return new GUIContent(i);
        }

        internal static GUIContent[] Temp(string[] texts)
        {
            GUIContent[] result = new GUIContent[texts.Length];
            for (int i = 0; i < texts.Length; i++)
            {
                result[i] = new GUIContent(texts[i]);
            }
            return result;
        }

        internal static GUIContent[] Temp(Texture[] images)
        {
            GUIContent[] result = new GUIContent[images.Length];
            for (int i = 0; i < images.Length; i++)
            {
                result[i] = new GUIContent(images[i]);
            }
            return result;
        }

        public override string ToString()
        {
            return m_Text;
        }
    }

    /// <summary>
    /// How a control is drawn and sized. Text is measured plainly: a character is 0.55 of the font size wide
    /// (font size 13 when 0) and a line is 1.2 font sizes high (rounded); padding is added.
    /// </summary>
    [Serializable]
    public sealed class GUIStyle
    {
        private static GUIStyle s_None;

        private string m_Name = "";
        private GUIStyleState m_Normal = new GUIStyleState();
        private GUIStyleState m_Hover = new GUIStyleState();
        private GUIStyleState m_Active = new GUIStyleState();
        private GUIStyleState m_Focused = new GUIStyleState();
        private GUIStyleState m_OnNormal = new GUIStyleState();
        private GUIStyleState m_OnHover = new GUIStyleState();
        private GUIStyleState m_OnActive = new GUIStyleState();
        private GUIStyleState m_OnFocused = new GUIStyleState();
        private RectOffset m_Border = new RectOffset();
        private RectOffset m_Margin = new RectOffset();
        private RectOffset m_Padding = new RectOffset();
        private RectOffset m_Overflow = new RectOffset();

        public GUIStyle()
        {
        }

        public GUIStyle(GUIStyle other)
        {
            if (other == null)
            {
                return;
            }
            m_Name = other.m_Name;
            m_Normal = other.m_Normal.Copy();
            m_Hover = other.m_Hover.Copy();
            m_Active = other.m_Active.Copy();
            m_Focused = other.m_Focused.Copy();
            m_OnNormal = other.m_OnNormal.Copy();
            m_OnHover = other.m_OnHover.Copy();
            m_OnActive = other.m_OnActive.Copy();
            m_OnFocused = other.m_OnFocused.Copy();
            m_Border = other.m_Border.Copy();
            m_Margin = other.m_Margin.Copy();
            m_Padding = other.m_Padding.Copy();
            m_Overflow = other.m_Overflow.Copy();
            font = other.font;
            fontSize = other.fontSize;
            fontStyle = other.fontStyle;
            alignment = other.alignment;
            wordWrap = other.wordWrap;
            richText = other.richText;
            clipping = other.clipping;
            imagePosition = other.imagePosition;
            contentOffset = other.contentOffset;
            fixedWidth = other.fixedWidth;
            fixedHeight = other.fixedHeight;
            stretchWidth = other.stretchWidth;
            stretchHeight = other.stretchHeight;
        }

        /// <summary>The shared empty style (one instance, as Unity's).</summary>
        public static GUIStyle none
        {
            get
            {
                if (s_None == null)
                {
                    s_None = new GUIStyle();
                    s_None.m_Name = "none";
                }
                return s_None;
            }
        }

        public string name
        {
            get { return m_Name; }
            set { m_Name = value ?? ""; }
        }

        public GUIStyleState normal
        {
            get { return m_Normal; }
            set { m_Normal = value ?? new GUIStyleState(); }
        }

        public GUIStyleState hover
        {
            get { return m_Hover; }
            set { m_Hover = value ?? new GUIStyleState(); }
        }

        public GUIStyleState active
        {
            get { return m_Active; }
            set { m_Active = value ?? new GUIStyleState(); }
        }

        public GUIStyleState focused
        {
            get { return m_Focused; }
            set { m_Focused = value ?? new GUIStyleState(); }
        }

        public GUIStyleState onNormal
        {
            get { return m_OnNormal; }
            set { m_OnNormal = value ?? new GUIStyleState(); }
        }

        public GUIStyleState onHover
        {
            get { return m_OnHover; }
            set { m_OnHover = value ?? new GUIStyleState(); }
        }

        public GUIStyleState onActive
        {
            get { return m_OnActive; }
            set { m_OnActive = value ?? new GUIStyleState(); }
        }

        public GUIStyleState onFocused
        {
            get { return m_OnFocused; }
            set { m_OnFocused = value ?? new GUIStyleState(); }
        }

        public RectOffset border
        {
            get { return m_Border; }
            set { m_Border = value ?? new RectOffset(); }
        }

        public RectOffset margin
        {
            get { return m_Margin; }
            set { m_Margin = value ?? new RectOffset(); }
        }

        public RectOffset padding
        {
            get { return m_Padding; }
            set { m_Padding = value ?? new RectOffset(); }
        }

        public RectOffset overflow
        {
            get { return m_Overflow; }
            set { m_Overflow = value ?? new RectOffset(); }
        }

        public Font font { get; set; }
        public int fontSize { get; set; }
        public FontStyle fontStyle { get; set; }
        public TextAnchor alignment { get; set; }
        public bool wordWrap { get; set; }
        public bool richText { get; set; } = true;
        public TextClipping clipping { get; set; }
        public ImagePosition imagePosition { get; set; }
        public Vector2 contentOffset { get; set; }
        public float fixedWidth { get; set; }
        public float fixedHeight { get; set; }
        public bool stretchWidth { get; set; } = true;
        public bool stretchHeight { get; set; }

        /// <summary>The height of one line of text.</summary>
        public float lineHeight => (float)Math.Round(EffectiveFontSize * 1.2f);

        public bool isHeightDependantOnWidth => fixedHeight == 0f && wordWrap && imagePosition != ImagePosition.ImageOnly;

        internal float EffectiveFontSize => fontSize > 0 ? fontSize : (GUI.skin != null && GUI.skin.font != null && GUI.skin.font.fontSize > 0 ? GUI.skin.font.fontSize : 13);

        internal float CharWidth => EffectiveFontSize * 0.55f;

        private static readonly Regex s_Tags = new Regex("</?(b|i|size|color|material|quad)(=[^>]*)?>", RegexOptions.IgnoreCase);

        internal string VisibleText(GUIContent content)
        {
            if (content == null || imagePosition == ImagePosition.ImageOnly)
            {
                return "";
            }
            string t = content.text ?? "";
            return richText ? s_Tags.Replace(t, "") : t;
        }

        private Vector2 TextSize(string text)
        {
            if (text.Length == 0)
            {
                return Vector2.zero;
            }
            string[] lines = text.Split('\n');
            int longest = 0;
            foreach (string line in lines)
            {
                longest = Math.Max(longest, line.Length);
            }
            return new Vector2(longest * CharWidth, lines.Length * lineHeight);
        }

        private Vector2 ImageSize(GUIContent content)
        {
            if (content == null || content.image == null || imagePosition == ImagePosition.TextOnly)
            {
                return Vector2.zero;
            }
            return new Vector2(content.image.width, content.image.height);
        }

        /// <summary>The size of the content without wrapping, padding included; fixedWidth/fixedHeight win.</summary>
        public Vector2 CalcSize(GUIContent content)
        {
            Vector2 text = TextSize(VisibleText(content));
            Vector2 image = ImageSize(content);
            float w;
            float h;
            if (imagePosition == ImagePosition.ImageAbove)
            {
                w = Math.Max(text.x, image.x);
                h = text.y + image.y;
            }
            else
            {
                w = text.x + image.x;
                h = Math.Max(text.y, image.y);
            }
            if (h == 0f)
            {
                h = lineHeight;
            }
            w += padding.horizontal;
            h += padding.vertical;
            if (fixedWidth > 0f)
            {
                w = fixedWidth;
            }
            if (fixedHeight > 0f)
            {
                h = fixedHeight;
            }
            return new Vector2((float)Math.Ceiling(w), (float)Math.Ceiling(h));
        }

        /// <summary>The height of the content in the given width, wrapping words when wordWrap is set.</summary>
        public float CalcHeight(GUIContent content, float width)
        {
            if (fixedHeight > 0f)
            {
                return fixedHeight;
            }
            string text = VisibleText(content);
            Vector2 image = ImageSize(content);
            float textHeight;
            if (text.Length == 0)
            {
                textHeight = lineHeight;
            }
            else if (wordWrap)
            {
                float available = width - padding.horizontal - (imagePosition == ImagePosition.ImageLeft ? image.x : 0f);
                textHeight = WrapLineCount(text, available) * lineHeight;
            }
            else
            {
                textHeight = text.Split('\n').Length * lineHeight;
            }
            float h = imagePosition == ImagePosition.ImageAbove ? textHeight + image.y : Math.Max(textHeight, image.y);
            return (float)Math.Ceiling(h + padding.vertical);
        }

        internal int WrapLineCount(string text, float width)
        {
            int perLine = Math.Max(1, (int)Math.Floor(width / CharWidth));
            int count = 0;
            foreach (string paragraph in text.Split('\n'))
            {
                int lineLength = 0;
                int lines = 1;
                foreach (string word in paragraph.Split(' '))
                {
                    int length = word.Length;
                    int needed = lineLength == 0 ? length : lineLength + 1 + length;
                    if (needed <= perLine)
                    {
                        lineLength = needed;
                        continue;
                    }
                    if (lineLength > 0)
                    {
                        lines++;
                    }
                    while (length > perLine)
                    {
                        lines++;
                        length -= perLine;
                    }
                    lineLength = length;
                }
                count += lines;
            }
            return Math.Max(1, count);
        }

        public void CalcMinMaxWidth(GUIContent content, out float minWidth, out float maxWidth)
        {
            Vector2 size = CalcSize(content);
            maxWidth = size.x;
            if (wordWrap && fixedWidth <= 0f)
            {
                int longestWord = 0;
                foreach (string word in VisibleText(content).Split(' ', '\n'))
                {
                    longestWord = Math.Max(longestWord, word.Length);
                }
                minWidth = (float)Math.Ceiling(longestWord * CharWidth + padding.horizontal);
            }
            else
            {
                minWidth = maxWidth;
            }
        }

        public Vector2 CalcScreenSize(Vector2 contentSize)
        {
            return new Vector2(
                fixedWidth > 0f ? fixedWidth : contentSize.x + padding.horizontal,
                fixedHeight > 0f ? fixedHeight : contentSize.y + padding.vertical);
        }

        /// <summary>Draws nothing; in a Repaint pass the stand-in records a "draw" control.</summary>
        public void Draw(Rect position, GUIContent content, bool isHover, bool isActive, bool on, bool hasKeyboardFocus)
        {
            List<string> state = new List<string>();
            if (isHover)
            {
                state.Add("hover");
            }
            if (isActive)
            {
                state.Add("active");
            }
            if (on)
            {
                state.Add("on");
            }
            if (hasKeyboardFocus)
            {
                state.Add("focus");
            }
            GuiState.Record("draw", position, content, state.Count > 0 ? string.Join(",", state) : null);
        }

        public void Draw(Rect position, bool isHover, bool isActive, bool on, bool hasKeyboardFocus)
        {
            Draw(position, GUIContent.none, isHover, isActive, on, hasKeyboardFocus);
        }

        public void Draw(Rect position, GUIContent content, int controlID)
        {
            Draw(position, content, false, GUIUtility.hotControl == controlID, false, GUIUtility.keyboardControl == controlID);
        }

        public void Draw(Rect position, GUIContent content, int controlID, bool on)
        {
            Draw(position, content, false, GUIUtility.hotControl == controlID, on, GUIUtility.keyboardControl == controlID);
        }

        /// <summary>A style name stands for the current skin's style of that name, as Unity's.</summary>
        public static implicit operator GUIStyle(string str)
        {
            return GUI.skin.GetStyle(str);
        }

        public override string ToString()
        {
            return "GUIStyle '" + m_Name + "'";
        }
    }
}

// Stand-in for the Unity engine (UnityEngine): not Unity's code; plain, does only what SeltaVel.Ui calls.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>A layout option: fixed, minimum or maximum size, or whether to expand.</summary>
    public sealed class GUILayoutOption
    {
        internal enum Type
        {
            fixedWidth,
            fixedHeight,
            minWidth,
            maxWidth,
            minHeight,
            maxHeight,
            stretchWidth,
            stretchHeight
        }

        internal readonly Type type;
        internal readonly object value;

        internal GUILayoutOption(Type type, object value)
        {
            this.type = type;
            this.value = value;
        }

        public override string ToString()
        {
            return type + "=" + value;
        }
    }

    /// <summary>The options of one layout call, parsed.</summary>
    internal struct LayoutOptions
    {
        public float? Width;
        public float? Height;
        public float? MinWidth;
        public float? MaxWidth;
        public float? MinHeight;
        public float? MaxHeight;
        public bool? ExpandWidth;
        public bool? ExpandHeight;

        public static LayoutOptions Parse(GUILayoutOption[] options)
        {
            LayoutOptions o = new LayoutOptions();
            if (options == null)
            {
                return o;
            }
            foreach (GUILayoutOption option in options)
            {
                if (option == null)
                {
                    continue;
                }
                switch (option.type)
                {
                    case GUILayoutOption.Type.fixedWidth: o.Width = (float)option.value; break;
                    case GUILayoutOption.Type.fixedHeight: o.Height = (float)option.value; break;
                    case GUILayoutOption.Type.minWidth: o.MinWidth = (float)option.value; break;
                    case GUILayoutOption.Type.maxWidth: o.MaxWidth = (float)option.value; break;
                    case GUILayoutOption.Type.minHeight: o.MinHeight = (float)option.value; break;
                    case GUILayoutOption.Type.maxHeight: o.MaxHeight = (float)option.value; break;
                    case GUILayoutOption.Type.stretchWidth: o.ExpandWidth = (bool)option.value; break;
                    case GUILayoutOption.Type.stretchHeight: o.ExpandHeight = (bool)option.value; break;
                }
            }
            return o;
        }

        public float ClampWidth(float w)
        {
            if (MaxWidth.HasValue && w > MaxWidth.Value)
            {
                w = MaxWidth.Value;
            }
            if (MinWidth.HasValue && w < MinWidth.Value)
            {
                w = MinWidth.Value;
            }
            return w;
        }

        public float ClampHeight(float h)
        {
            if (MaxHeight.HasValue && h > MaxHeight.Value)
            {
                h = MaxHeight.Value;
            }
            if (MinHeight.HasValue && h < MinHeight.Value)
            {
                h = MinHeight.Value;
            }
            return h;
        }
    }

    /// <summary>A layout group: vertical groups stack children downwards, horizontal ones rightwards.</summary>
    internal sealed class LayoutGroup
    {
        public enum Kinds
        {
            Root,
            Group,
            Area,
            Scroll,
            Window
        }

        public Kinds Kind;
        public bool Vertical;
        public float X;
        public float Y;
        public float Width;
        public float Height;
        public bool WidthKnown;
        public bool HeightKnown;
        public RectOffset Padding = new RectOffset();
        public RectOffset Margin = new RectOffset();
        public LayoutOptions Options;
        public GUIStyle Style;
        public GUIContent Content;
        public int RecordIndex;
        public float Cursor;
        public float LastMargin;
        public bool Any;
        public float MainEnd;
        public float CrossEnd;
        public int ScrollId;
        public Rect View;
        public Vector2 ScrollPosition;

        public float InnerX => X + Padding.left;
        public float InnerY => Y + Padding.top;
        public float InnerWidth => Width - Padding.horizontal;
        public float InnerHeight => Height - Padding.vertical;

        public void Start()
        {
            Cursor = Vertical ? InnerY : InnerX;
            MainEnd = Cursor;
            CrossEnd = Vertical ? InnerX : InnerY;
        }
    }

    /// <summary>
    /// The stand-in's layout: one immediate scheme, the same in every pass. Each control's rect is computed when it is
    /// called, from its options or its style (see GUIStyle.CalcSize), in the current group.
    /// </summary>
    internal static class GUILayoutState
    {
        private static readonly List<LayoutGroup> s_Stack = new List<LayoutGroup>();
        private static Rect s_LastRect = new Rect(0f, 0f, 1f, 1f);

        internal static Rect LastRect => s_LastRect;

        private static LayoutGroup Top
        {
            get
            {
                if (s_Stack.Count == 0)
                {
                    Begin();
                }
                return s_Stack[s_Stack.Count - 1];
            }
        }

        internal static void Begin()
        {
            s_Stack.Clear();
            LayoutGroup root = new LayoutGroup { Kind = LayoutGroup.Kinds.Root, Vertical = true };
            root.Start();
            s_Stack.Add(root);
        }

        internal static void End()
        {
            s_Stack.Clear();
        }

        internal static void Reset()
        {
            s_Stack.Clear();
            s_LastRect = new Rect(0f, 0f, 1f, 1f);
        }

        internal static void BeginWindowLayout(Rect windowRect, GUIStyle style)
        {
            LayoutGroup g = new LayoutGroup
            {
                Kind = LayoutGroup.Kinds.Window,
                Vertical = true,
                X = 0f,
                Y = 0f,
                Width = windowRect.width,
                Height = windowRect.height,
                WidthKnown = true,
                HeightKnown = true,
                Padding = style.padding.Copy()
            };
            g.Start();
            s_Stack.Add(g);
        }

        internal static void EndWindowLayout()
        {
            PopUntil(LayoutGroup.Kinds.Window);
        }

        private static LayoutGroup PopUntil(LayoutGroup.Kinds kind)
        {
            while (s_Stack.Count > 0)
            {
                LayoutGroup g = s_Stack[s_Stack.Count - 1];
                s_Stack.RemoveAt(s_Stack.Count - 1);
                if (g.Kind == kind)
                {
                    return g;
                }
                if (g.Kind == LayoutGroup.Kinds.Root)
                {
                    s_Stack.Add(g);
                    return null;
                }
            }
            return null;
        }

        private static RectOffset MarginOf(GUIStyle style)
        {
            return style == null ? new RectOffset() : style.margin;
        }

        /// <summary>The top left of the next child with this margin in the top group.</summary>
        private static Vector2 NextPosition(LayoutGroup g, RectOffset m)
        {
            if (g.Vertical)
            {
                float y = g.Any ? g.Cursor + Math.Max(g.LastMargin, m.top) : g.Cursor + m.top;
                return new Vector2(g.InnerX + m.left, y);
            }
            float x = g.Any ? g.Cursor + Math.Max(g.LastMargin, m.left) : g.Cursor + m.left;
            return new Vector2(x, g.InnerY + m.top);
        }

        private static void Commit(LayoutGroup g, Rect r, RectOffset m)
        {
            if (g.Vertical)
            {
                g.Cursor = r.yMax;
                g.LastMargin = m.bottom;
                g.MainEnd = Math.Max(g.MainEnd, r.yMax + m.bottom);
                g.CrossEnd = Math.Max(g.CrossEnd, r.xMax + m.right);
            }
            else
            {
                g.Cursor = r.xMax;
                g.LastMargin = m.right;
                g.MainEnd = Math.Max(g.MainEnd, r.xMax + m.right);
                g.CrossEnd = Math.Max(g.CrossEnd, r.yMax + m.bottom);
            }
            g.Any = true;
            s_LastRect = r;
        }

        /// <summary>Reserves the rect of a control in the top group.</summary>
        internal static Rect Reserve(GUIContent content, GUIStyle style, GUILayoutOption[] options, Vector2? natural = null)
        {
            style = style ?? GUIStyle.none;
            content = content ?? GUIContent.none;
            LayoutOptions o = LayoutOptions.Parse(options);
            // The rect comes only from what has been laid out so far in this pass. Unity measures
            // all controls in the Layout event first and uses those results in later events, so a
            // control here never takes into account the sizes of the controls after it.
            LayoutGroup g = Top;
            RectOffset m = MarginOf(style);
            Vector2 nat = natural ?? style.CalcSize(content);
            bool stretchWidth = o.ExpandWidth ?? style.stretchWidth;
            bool stretchHeight = o.ExpandHeight ?? style.stretchHeight;
            Vector2 pos = NextPosition(g, m);
            float w;
            float h;
            if (o.Width.HasValue)
            {
                w = o.Width.Value;
            }
            else if (g.Vertical && stretchWidth && g.WidthKnown)
            {
                w = g.InnerWidth - m.horizontal;
            }
            else
            {
                w = nat.x;
            }
            w = Math.Max(0f, o.ClampWidth(w));
            if (o.Height.HasValue)
            {
                h = o.Height.Value;
            }
            else if (!g.Vertical && stretchHeight && g.HeightKnown)
            {
                h = g.InnerHeight - m.vertical;
            }
            else if (!natural.HasValue && style.isHeightDependantOnWidth)
            {
                h = style.CalcHeight(content, w);
            }
            else
            {
                h = nat.y;
            }
            h = Math.Max(0f, o.ClampHeight(h));
            Rect r = new Rect(pos.x, pos.y, w, h);
            Commit(g, r, m);
            return r;
        }

        internal static void Space(float pixels)
        {
            LayoutGroup g = Top;
            g.Cursor = g.Cursor + (g.Any ? g.LastMargin : 0f) + pixels;
            g.LastMargin = 0f;
            g.Any = true;
            g.MainEnd = Math.Max(g.MainEnd, g.Cursor);
        }

        internal static void BeginGroup(bool vertical, GUIContent content, GUIStyle style, GUILayoutOption[] options)
        {
            style = style ?? GUIStyle.none;
            LayoutOptions o = LayoutOptions.Parse(options);
            LayoutGroup parent = Top;
            RectOffset m = MarginOf(style);
            Vector2 pos = NextPosition(parent, m);
            LayoutGroup g = new LayoutGroup
            {
                Kind = LayoutGroup.Kinds.Group,
                Vertical = vertical,
                X = pos.x,
                Y = pos.y,
                Padding = style.padding.Copy(),
                Margin = m.Copy(),
                Options = o,
                Style = style,
                Content = content ?? GUIContent.none,
                RecordIndex = GuiState.Recording?.Count ?? 0
            };
            if (o.Width.HasValue)
            {
                g.Width = o.ClampWidth(o.Width.Value);
                g.WidthKnown = true;
            }
            else if (parent.Vertical && parent.WidthKnown && (o.ExpandWidth ?? true))
            {
                g.Width = o.ClampWidth(parent.InnerWidth - m.horizontal);
                g.WidthKnown = true;
            }
            if (o.Height.HasValue)
            {
                g.Height = o.ClampHeight(o.Height.Value);
                g.HeightKnown = true;
            }
            else if (!parent.Vertical && parent.HeightKnown && (o.ExpandHeight ?? false))
            {
                g.Height = o.ClampHeight(parent.InnerHeight - m.vertical);
                g.HeightKnown = true;
            }
            g.Start();
            s_Stack.Add(g);
        }

        internal static void EndGroup()
        {
            LayoutGroup g = PopUntil(LayoutGroup.Kinds.Group);
            if (g == null)
            {
                throw new ArgumentException("EndVertical/EndHorizontal: no layout group was begun (Begin and End do not match).");
            }
            float w = g.WidthKnown ? g.Width : g.Options.ClampWidth((g.Vertical ? g.CrossEnd : g.MainEnd) - g.X + g.Padding.right);
            float h = g.HeightKnown ? g.Height : g.Options.ClampHeight((g.Vertical ? g.MainEnd : g.CrossEnd) - g.Y + g.Padding.bottom);
            Rect r = new Rect(g.X, g.Y, w, h);
            Commit(Top, r, g.Margin);
            if (g.Style != GUIStyle.none || g.Content.text.Length > 0 || g.Content.image != null)
            {
                GuiState.CheckTooltip(r, g.Content);
                GuiState.RecordAt(g.RecordIndex, "group", r, g.Content, null);
            }
        }

        internal static void BeginArea(Rect screenRect, GUIContent content, GUIStyle style)
        {
            style = style ?? GUIStyle.none;
            content = content ?? GUIContent.none;
            if (style != GUIStyle.none || content.text.Length > 0 || content.image != null)
            {
                GuiState.Record("area", screenRect, content, null);
            }
            GuiState.PushFrame(screenRect.position, screenRect);
            LayoutGroup g = new LayoutGroup
            {
                Kind = LayoutGroup.Kinds.Area,
                Vertical = true,
                X = 0f,
                Y = 0f,
                Width = screenRect.width,
                Height = screenRect.height,
                WidthKnown = true,
                HeightKnown = true,
                Padding = style.padding.Copy()
            };
            g.Start();
            s_Stack.Add(g);
        }

        internal static void EndArea()
        {
            if (PopUntil(LayoutGroup.Kinds.Area) == null)
            {
                throw new ArgumentException("EndArea: no area was begun (BeginArea and EndArea do not match).");
            }
            GuiState.PopFrame();
        }

        internal static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle background, GUILayoutOption[] options)
        {
            background = background ?? GUIStyle.none;
            LayoutOptions o = LayoutOptions.Parse(options);
            // As Unity's scroll group: a fixed width or height of 0 leaves that size unset.
            o.Width = o.Width == 0f ? null : o.Width;
            o.Height = o.Height == 0f ? null : o.Height;
            LayoutGroup parent = Top;
            RectOffset m = MarginOf(background);
            Vector2 pos = NextPosition(parent, m);
            int id = GuiState.NextId();
            float w = 100000f;
            float h = 100000f;
            bool widthKnown = false;
            bool heightKnown = false;
            if (o.Width.HasValue)
            {
                w = o.ClampWidth(o.Width.Value);
                widthKnown = true;
            }
            else if (parent.Vertical && parent.WidthKnown && (o.ExpandWidth ?? true))
            {
                w = o.ClampWidth(parent.InnerWidth - m.horizontal);
                widthKnown = true;
            }
            if (o.Height.HasValue)
            {
                h = o.ClampHeight(o.Height.Value);
                heightKnown = true;
            }
            else if (parent.HeightKnown && (o.ExpandHeight ?? background.stretchHeight || background == GUIStyle.none))
            {
                h = parent.Vertical
                    ? parent.Y + parent.Height - parent.Padding.bottom - pos.y - m.bottom
                    : parent.InnerHeight - m.vertical;
                h = o.ClampHeight(Math.Max(0f, h));
                heightKnown = true;
            }
            // The view keeps its full size here and gives no room to scrollbars, none of which are
            // drawn. In Unity, a scrollbar that is needed takes space from the view.
            Rect view = new Rect(pos.x, pos.y, w, h);
            Event e = Event.current;
            if (e != null && e.type == EventType.ScrollWheel && GuiState.IsHover(view))
            {
                scrollPosition += e.delta * 20f;
                Vector2 content;
                if (GuiState.ScrollContent.TryGetValue(id, out content))
                {
                    scrollPosition.x = Math.Min(scrollPosition.x, Math.Max(0f, content.x - (widthKnown ? w : content.x)));
                    scrollPosition.y = Math.Min(scrollPosition.y, Math.Max(0f, content.y - (heightKnown ? h : content.y)));
                }
                scrollPosition.x = Math.Max(0f, scrollPosition.x);
                scrollPosition.y = Math.Max(0f, scrollPosition.y);
                e.Use();
            }
            GuiState.PushFrame(new Vector2(pos.x - scrollPosition.x, pos.y - scrollPosition.y), view);
            LayoutGroup g = new LayoutGroup
            {
                Kind = LayoutGroup.Kinds.Scroll,
                Vertical = true,
                X = 0f,
                Y = 0f,
                Width = w,
                WidthKnown = widthKnown,
                Padding = background.padding.Copy(),
                Margin = m.Copy(),
                Options = o,
                ScrollId = id,
                View = new Rect(pos.x, pos.y, widthKnown ? w : -1f, heightKnown ? h : -1f),
                ScrollPosition = scrollPosition,
                RecordIndex = GuiState.Recording?.Count ?? 0
            };
            g.Start();
            s_Stack.Add(g);
            return scrollPosition;
        }

        internal static void EndScrollView()
        {
            LayoutGroup g = PopUntil(LayoutGroup.Kinds.Scroll);
            if (g == null)
            {
                throw new ArgumentException("EndScrollView: no scroll view was begun (BeginScrollView and EndScrollView do not match).");
            }
            float contentWidth = g.CrossEnd + g.Padding.right;
            float contentHeight = g.MainEnd + g.Padding.bottom;
            GuiState.ScrollContent[g.ScrollId] = new Vector2(contentWidth, contentHeight);
            GuiState.PopFrame();
            float w = g.View.width >= 0f ? g.View.width : g.Options.ClampWidth(contentWidth);
            float h = g.View.height >= 0f ? g.View.height : g.Options.ClampHeight(contentHeight);
            Rect r = new Rect(g.View.x, g.View.y, w, h);
            Commit(Top, r, g.Margin);
            string state = g.ScrollPosition.x.ToString("0.#", CultureInfo.InvariantCulture) + "," + g.ScrollPosition.y.ToString("0.#", CultureInfo.InvariantCulture);
            GuiState.RecordAt(g.RecordIndex, "scrollview", r, GUIContent.none, state);
        }
    }

    /// <summary>Auto-layout controls: each gets its rect from the stand-in's layout, then acts as the GUI control.</summary>
    public static class GUILayout
    {
        // ---------------------------------------------------------------- Options

        public static GUILayoutOption Width(float width) => new GUILayoutOption(GUILayoutOption.Type.fixedWidth, width);
        public static GUILayoutOption Height(float height) => new GUILayoutOption(GUILayoutOption.Type.fixedHeight, height);
        public static GUILayoutOption MinWidth(float minWidth) => new GUILayoutOption(GUILayoutOption.Type.minWidth, minWidth);
        public static GUILayoutOption MaxWidth(float maxWidth) => new GUILayoutOption(GUILayoutOption.Type.maxWidth, maxWidth);
        public static GUILayoutOption MinHeight(float minHeight) => new GUILayoutOption(GUILayoutOption.Type.minHeight, minHeight);
        public static GUILayoutOption MaxHeight(float maxHeight) => new GUILayoutOption(GUILayoutOption.Type.maxHeight, maxHeight);
        public static GUILayoutOption ExpandWidth(bool expand) => new GUILayoutOption(GUILayoutOption.Type.stretchWidth, expand);
        public static GUILayoutOption ExpandHeight(bool expand) => new GUILayoutOption(GUILayoutOption.Type.stretchHeight, expand);

        // ---------------------------------------------------------------- Label, Box

        public static void Label(string text, params GUILayoutOption[] options) => Label(GUIContent.Temp(text), GUI.skin.label, options);
        public static void Label(Texture image, params GUILayoutOption[] options) => Label(GUIContent.Temp(image), GUI.skin.label, options);
        public static void Label(GUIContent content, params GUILayoutOption[] options) => Label(content, GUI.skin.label, options);
        public static void Label(string text, GUIStyle style, params GUILayoutOption[] options) => Label(GUIContent.Temp(text), style, options);
        public static void Label(Texture image, GUIStyle style, params GUILayoutOption[] options) => Label(GUIContent.Temp(image), style, options);

        public static void Label(GUIContent content, GUIStyle style, params GUILayoutOption[] options)
        {
            GUI.Label(GUILayoutState.Reserve(content, style, options), content, style);
        }

        public static void Box(string text, params GUILayoutOption[] options) => Box(GUIContent.Temp(text), GUI.skin.box, options);
        public static void Box(Texture image, params GUILayoutOption[] options) => Box(GUIContent.Temp(image), GUI.skin.box, options);
        public static void Box(GUIContent content, params GUILayoutOption[] options) => Box(content, GUI.skin.box, options);
        public static void Box(string text, GUIStyle style, params GUILayoutOption[] options) => Box(GUIContent.Temp(text), style, options);
        public static void Box(Texture image, GUIStyle style, params GUILayoutOption[] options) => Box(GUIContent.Temp(image), style, options);

        public static void Box(GUIContent content, GUIStyle style, params GUILayoutOption[] options)
        {
            GUI.Box(GUILayoutState.Reserve(content, style, options), content, style);
        }

        // ---------------------------------------------------------------- Button, Toggle

        public static bool Button(string text, params GUILayoutOption[] options) => Button(GUIContent.Temp(text), GUI.skin.button, options);
        public static bool Button(Texture image, params GUILayoutOption[] options) => Button(GUIContent.Temp(image), GUI.skin.button, options);
        public static bool Button(GUIContent content, params GUILayoutOption[] options) => Button(content, GUI.skin.button, options);
        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options) => Button(GUIContent.Temp(text), style, options);
        public static bool Button(Texture image, GUIStyle style, params GUILayoutOption[] options) => Button(GUIContent.Temp(image), style, options);

        public static bool Button(GUIContent content, GUIStyle style, params GUILayoutOption[] options)
        {
            return GUI.Button(GUILayoutState.Reserve(content, style, options), content, style);
        }

        public static bool RepeatButton(string text, params GUILayoutOption[] options) => RepeatButton(GUIContent.Temp(text), GUI.skin.button, options);
        public static bool RepeatButton(GUIContent content, GUIStyle style, params GUILayoutOption[] options)
        {
            return GUI.RepeatButton(GUILayoutState.Reserve(content, style, options), content, style);
        }

        public static bool Toggle(bool value, string text, params GUILayoutOption[] options) => Toggle(value, GUIContent.Temp(text), GUI.skin.toggle, options);
        public static bool Toggle(bool value, Texture image, params GUILayoutOption[] options) => Toggle(value, GUIContent.Temp(image), GUI.skin.toggle, options);
        public static bool Toggle(bool value, GUIContent content, params GUILayoutOption[] options) => Toggle(value, content, GUI.skin.toggle, options);
        public static bool Toggle(bool value, string text, GUIStyle style, params GUILayoutOption[] options) => Toggle(value, GUIContent.Temp(text), style, options);
        public static bool Toggle(bool value, Texture image, GUIStyle style, params GUILayoutOption[] options) => Toggle(value, GUIContent.Temp(image), style, options);

        public static bool Toggle(bool value, GUIContent content, GUIStyle style, params GUILayoutOption[] options)
        {
            return GUI.Toggle(GUILayoutState.Reserve(content, style, options), value, content, style);
        }

        // ---------------------------------------------------------------- Text fields

        public static string TextField(string text, params GUILayoutOption[] options) => DoText(text, -1, GUI.skin.textField, options, false);
        public static string TextField(string text, int maxLength, params GUILayoutOption[] options) => DoText(text, maxLength, GUI.skin.textField, options, false);
        public static string TextField(string text, GUIStyle style, params GUILayoutOption[] options) => DoText(text, -1, style, options, false);
        public static string TextField(string text, int maxLength, GUIStyle style, params GUILayoutOption[] options) => DoText(text, maxLength, style, options, false);
        public static string TextArea(string text, params GUILayoutOption[] options) => DoText(text, -1, GUI.skin.textArea, options, true);
        public static string TextArea(string text, int maxLength, params GUILayoutOption[] options) => DoText(text, maxLength, GUI.skin.textArea, options, true);
        public static string TextArea(string text, GUIStyle style, params GUILayoutOption[] options) => DoText(text, -1, style, options, true);
        public static string TextArea(string text, int maxLength, GUIStyle style, params GUILayoutOption[] options) => DoText(text, maxLength, style, options, true);

        /// <summary>
        /// maskChar is ignored and the text is handled as a plain text field. Unity shows every
        /// character as maskChar.
        /// </summary>
        public static string PasswordField(string password, char maskChar, params GUILayoutOption[] options) => DoText(password, -1, GUI.skin.textField, options, false);

        private static string DoText(string text, int maxLength, GUIStyle style, GUILayoutOption[] options, bool multiline)
        {
            return GUI.DoTextField(GUILayoutState.Reserve(new GUIContent(text), style, options), text, maxLength, style, multiline);
        }

        // ---------------------------------------------------------------- Sliders, grids

        public static float HorizontalSlider(float value, float leftValue, float rightValue, params GUILayoutOption[] options)
        {
            return HorizontalSlider(value, leftValue, rightValue, GUI.skin.horizontalSlider, GUI.skin.horizontalSliderThumb, options);
        }

        /// <summary>Its natural width is at least 100; its height is the slider style's.</summary>
        public static float HorizontalSlider(float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb, params GUILayoutOption[] options)
        {
            slider = slider ?? GUIStyle.none;
            Vector2 nat = slider.CalcSize(GUIContent.none);
            nat.x = Math.Max(nat.x, 100f);
            if (thumb != null && thumb.fixedHeight > nat.y && slider.fixedHeight <= 0f)
            {
                nat.y = thumb.fixedHeight;
            }
            return GUI.HorizontalSlider(GUILayoutState.Reserve(GUIContent.none, slider, options, nat), value, leftValue, rightValue, slider, thumb);
        }

        public static int SelectionGrid(int selected, string[] texts, int xCount, params GUILayoutOption[] options) => SelectionGrid(selected, GUIContent.Temp(texts), xCount, GUI.skin.button, options);
        public static int SelectionGrid(int selected, GUIContent[] content, int xCount, params GUILayoutOption[] options) => SelectionGrid(selected, content, xCount, GUI.skin.button, options);
        public static int SelectionGrid(int selected, Texture[] images, int xCount, params GUILayoutOption[] options) => SelectionGrid(selected, GUIContent.Temp(images), xCount, GUI.skin.button, options);
        public static int SelectionGrid(int selected, string[] texts, int xCount, GUIStyle style, params GUILayoutOption[] options) => SelectionGrid(selected, GUIContent.Temp(texts), xCount, style, options);

        /// <summary>Natural size: the largest cell times the columns and rows, the style's margins between cells.</summary>
        public static int SelectionGrid(int selected, GUIContent[] contents, int xCount, GUIStyle style, params GUILayoutOption[] options)
        {
            style = style ?? GUI.skin.button;
            contents = contents ?? new GUIContent[0];
            xCount = Math.Max(1, xCount);
            int rows = Math.Max(1, (contents.Length + xCount - 1) / xCount);
            Vector2 cell = Vector2.zero;
            foreach (GUIContent c in contents)
            {
                Vector2 s = style.CalcSize(c);
                cell.x = Math.Max(cell.x, s.x);
                cell.y = Math.Max(cell.y, s.y);
            }
            if (cell.y <= 0f)
            {
                cell.y = style.CalcSize(GUIContent.none).y;
            }
            float spacingX = Math.Max(style.margin.left, style.margin.right);
            float spacingY = Math.Max(style.margin.top, style.margin.bottom);
            Vector2 nat = new Vector2(cell.x * xCount + spacingX * (xCount - 1), cell.y * rows + spacingY * (rows - 1));
            return GUI.SelectionGrid(GUILayoutState.Reserve(GUIContent.none, style, options, nat), selected, contents, xCount, style);
        }

        public static int Toolbar(int selected, string[] texts, params GUILayoutOption[] options)
        {
            return SelectionGrid(selected, GUIContent.Temp(texts), Math.Max(1, texts.Length), GUI.skin.button, options);
        }

        // ---------------------------------------------------------------- Space

        public static void Space(float pixels)
        {
            GUILayoutState.Space(pixels);
        }

        /// <summary>Takes no space in this immediate layout.</summary>
        public static void FlexibleSpace()
        {
        }

        // ---------------------------------------------------------------- Groups

        public static void BeginHorizontal(params GUILayoutOption[] options) => GUILayoutState.BeginGroup(false, GUIContent.none, GUIStyle.none, options);
        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) => GUILayoutState.BeginGroup(false, GUIContent.none, style, options);
        public static void BeginHorizontal(string text, GUIStyle style, params GUILayoutOption[] options) => GUILayoutState.BeginGroup(false, GUIContent.Temp(text), style, options);
        public static void BeginHorizontal(Texture image, GUIStyle style, params GUILayoutOption[] options) => GUILayoutState.BeginGroup(false, GUIContent.Temp(image), style, options);
        public static void BeginHorizontal(GUIContent content, GUIStyle style, params GUILayoutOption[] options) => GUILayoutState.BeginGroup(false, content, style, options);

        public static void EndHorizontal()
        {
            GUILayoutState.EndGroup();
        }

        public static void BeginVertical(params GUILayoutOption[] options) => GUILayoutState.BeginGroup(true, GUIContent.none, GUIStyle.none, options);
        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options) => GUILayoutState.BeginGroup(true, GUIContent.none, style, options);
        public static void BeginVertical(string text, GUIStyle style, params GUILayoutOption[] options) => GUILayoutState.BeginGroup(true, GUIContent.Temp(text), style, options);
        public static void BeginVertical(Texture image, GUIStyle style, params GUILayoutOption[] options) => GUILayoutState.BeginGroup(true, GUIContent.Temp(image), style, options);
        public static void BeginVertical(GUIContent content, GUIStyle style, params GUILayoutOption[] options) => GUILayoutState.BeginGroup(true, content, style, options);

        public static void EndVertical()
        {
            GUILayoutState.EndGroup();
        }

        public static void BeginArea(Rect screenRect) => GUILayoutState.BeginArea(screenRect, GUIContent.none, GUIStyle.none);
        public static void BeginArea(Rect screenRect, string text) => GUILayoutState.BeginArea(screenRect, GUIContent.Temp(text), GUIStyle.none);
        public static void BeginArea(Rect screenRect, Texture image) => GUILayoutState.BeginArea(screenRect, GUIContent.Temp(image), GUIStyle.none);
        public static void BeginArea(Rect screenRect, GUIContent content) => GUILayoutState.BeginArea(screenRect, content, GUIStyle.none);
        public static void BeginArea(Rect screenRect, GUIStyle style) => GUILayoutState.BeginArea(screenRect, GUIContent.none, style);
        public static void BeginArea(Rect screenRect, string text, GUIStyle style) => GUILayoutState.BeginArea(screenRect, GUIContent.Temp(text), style);
        public static void BeginArea(Rect screenRect, Texture image, GUIStyle style) => GUILayoutState.BeginArea(screenRect, GUIContent.Temp(image), style);
        public static void BeginArea(Rect screenRect, GUIContent content, GUIStyle style) => GUILayoutState.BeginArea(screenRect, content, style);

        public static void EndArea()
        {
            GUILayoutState.EndArea();
        }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
        {
            return GUILayoutState.BeginScrollView(scrollPosition, GUI.skin.scrollView, options);
        }

        /// <summary>
        /// The alwaysShow flags are ignored here. In Unity, they force the scrollbars to show even
        /// when the content fits.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, params GUILayoutOption[] options)
        {
            return GUILayoutState.BeginScrollView(scrollPosition, GUI.skin.scrollView, options);
        }

        /// <summary>
        /// The scrollbar styles are ignored here, as no bars are drawn. Unity draws the scrollbars
        /// with these styles.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar, params GUILayoutOption[] options)
        {
            return GUILayoutState.BeginScrollView(scrollPosition, GUI.skin.scrollView, options);
        }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style)
        {
            return GUILayoutState.BeginScrollView(scrollPosition, style, null);
        }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style, params GUILayoutOption[] options)
        {
            return GUILayoutState.BeginScrollView(scrollPosition, style, options);
        }

        /// <summary>
        /// The alwaysShow flags and the scrollbar styles are ignored here. Unity uses them to
        /// decide whether to show the scrollbars and how to draw them.
        /// </summary>
        public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar, params GUILayoutOption[] options)
        {
            return GUILayoutState.BeginScrollView(scrollPosition, GUI.skin.scrollView, options);
        }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, bool alwaysShowHorizontal, bool alwaysShowVertical, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar, GUIStyle background, params GUILayoutOption[] options)
        {
            return GUILayoutState.BeginScrollView(scrollPosition, background, options);
        }

        public static void EndScrollView()
        {
            GUILayoutState.EndScrollView();
        }
    }

    /// <summary>Layout queries: the last control's rect, and reserving rects.</summary>
    public static class GUILayoutUtility
    {
        /// <summary>The rect of the last control or group, in the current GUI space.</summary>
        public static Rect GetLastRect()
        {
            // This gives the rect computed in every pass, the Layout event included. During
            // Layout, Unity gives a placeholder rect instead.
            return GUILayoutState.LastRect;
        }

        public static Rect GetRect(float width, float height)
        {
            return GUILayoutState.Reserve(GUIContent.none, GUIStyle.none, null, new Vector2(width, height));
        }

        public static Rect GetRect(float width, float height, params GUILayoutOption[] options)
        {
            return GUILayoutState.Reserve(GUIContent.none, GUIStyle.none, options, new Vector2(width, height));
        }

        public static Rect GetRect(float width, float height, GUIStyle style)
        {
            return GUILayoutState.Reserve(GUIContent.none, style, null, new Vector2(width, height));
        }

        public static Rect GetRect(float width, float height, GUIStyle style, params GUILayoutOption[] options)
        {
            return GUILayoutState.Reserve(GUIContent.none, style, options, new Vector2(width, height));
        }

        public static Rect GetRect(GUIContent content, GUIStyle style)
        {
            return GUILayoutState.Reserve(content, style, null);
        }

        public static Rect GetRect(GUIContent content, GUIStyle style, params GUILayoutOption[] options)
        {
            return GUILayoutState.Reserve(content, style, options);
        }

        public static Rect GetRect(float minWidth, float maxWidth, float minHeight, float maxHeight)
        {
            return GetRect(minWidth, maxWidth, minHeight, maxHeight, GUIStyle.none, null);
        }

        public static Rect GetRect(float minWidth, float maxWidth, float minHeight, float maxHeight, GUIStyle style)
        {
            return GetRect(minWidth, maxWidth, minHeight, maxHeight, style, null);
        }

        public static Rect GetRect(float minWidth, float maxWidth, float minHeight, float maxHeight, params GUILayoutOption[] options)
        {
            return GetRect(minWidth, maxWidth, minHeight, maxHeight, GUIStyle.none, options);
        }

        public static Rect GetRect(float minWidth, float maxWidth, float minHeight, float maxHeight, GUIStyle style, params GUILayoutOption[] options)
        {
            List<GUILayoutOption> all = new List<GUILayoutOption>
            {
                GUILayout.MinWidth(minWidth),
                GUILayout.MaxWidth(maxWidth),
                GUILayout.MinHeight(minHeight),
                GUILayout.MaxHeight(maxHeight)
            };
            if (options != null)
            {
                all.AddRange(options);
            }
            return GUILayoutState.Reserve(GUIContent.none, style, all.ToArray(), new Vector2(minWidth, minHeight));
        }
    }
}

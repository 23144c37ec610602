// Stand-in for the Unity engine (UnityEngine): not Unity's code; plain, does only what SeltaVel.Ui calls.
using System;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>
    /// Immediate-mode controls at given rectangles. Nothing is drawn: in a Repaint pass each control is recorded
    /// (see StandIn.Drawn); in the other passes controls answer the current event as Unity's do.
    /// </summary>
    public static class GUI
    {
        public delegate void WindowFunction(int id);

        private static GUISkin s_Skin;
        private static GUISkin s_StandardSkin;

        internal static GUISkin StandardSkin
        {
            get
            {
                if (s_StandardSkin == null || !s_StandardSkin)
                {
                    s_StandardSkin = GUISkin.CreateStandard();
                }
                return s_StandardSkin;
            }
        }

        /// <summary>The current skin; the standard skin when none (or null) was set.</summary>
        public static GUISkin skin
        {
            get
            {
                if (s_Skin == null || !s_Skin)
                {
                    s_Skin = StandardSkin;
                }
                return s_Skin;
            }
            set { s_Skin = value; }
        }

        public static Color color { get; set; } = Color.white;
        public static Color backgroundColor { get; set; } = Color.white;
        public static Color contentColor { get; set; } = Color.white;
        public static bool enabled { get; set; } = true;
        public static bool changed { get; set; }
        public static int depth { get; set; }

        public static Matrix4x4 matrix
        {
            get { return GuiState.Matrix; }
            set { GuiState.Matrix = value; }
        }

        /// <summary>The tooltip of the hovered control drawn so far in this pass (after a Repaint, the one under the mouse).</summary>
        public static string tooltip
        {
            get { return GuiState.Tooltip; }
            set { GuiState.Tooltip = value ?? ""; }
        }

        internal static void ResetPerCall()
        {
            s_Skin = null;
            color = Color.white;
            backgroundColor = Color.white;
            contentColor = Color.white;
            enabled = true;
            changed = false;
        }

        internal static void Reset()
        {
            ResetPerCall();
            depth = 0;
            s_StandardSkin = null;
        }

        private static GUIStyle Or(GUIStyle style, GUIStyle fallback)
        {
            return style ?? fallback;
        }

        private static EventType Type => GuiState.CurrentType;

        private static string Format(float value)
        {
            return value.ToString("0.###", CultureInfo.InvariantCulture);
        }

        // ---------------------------------------------------------------- Label, Box, DrawTexture

        public static void Label(Rect position, string text) => Label(position, GUIContent.Temp(text), skin.label);
        public static void Label(Rect position, Texture image) => Label(position, GUIContent.Temp(image), skin.label);
        public static void Label(Rect position, GUIContent content) => Label(position, content, skin.label);
        public static void Label(Rect position, string text, GUIStyle style) => Label(position, GUIContent.Temp(text), style);
        public static void Label(Rect position, Texture image, GUIStyle style) => Label(position, GUIContent.Temp(image), style);

        public static void Label(Rect position, GUIContent content, GUIStyle style)
        {
            GuiState.NextId();
            // The style is ignored and nothing is drawn; the label is only recorded.
            GuiState.Record("label", position, content, null);
        }

        public static void Box(Rect position, string text) => Box(position, GUIContent.Temp(text), skin.box);
        public static void Box(Rect position, Texture image) => Box(position, GUIContent.Temp(image), skin.box);
        public static void Box(Rect position, GUIContent content) => Box(position, content, skin.box);
        public static void Box(Rect position, string text, GUIStyle style) => Box(position, GUIContent.Temp(text), style);
        public static void Box(Rect position, Texture image, GUIStyle style) => Box(position, GUIContent.Temp(image), style);

        public static void Box(Rect position, GUIContent content, GUIStyle style)
        {
            GuiState.NextId();
            // The style is ignored; the box is only recorded.
            GuiState.Record("box", position, content, null);
        }

        public static void DrawTexture(Rect position, Texture image)
        {
            DrawTexture(position, image, ScaleMode.StretchToFill, true, 0f);
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode)
        {
            DrawTexture(position, image, scaleMode, true, 0f);
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend)
        {
            DrawTexture(position, image, scaleMode, alphaBlend, 0f);
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
        {
            if (image == null)
            {
                throw new ArgumentNullException(nameof(image));
            }
            // scaleMode, alphaBlend and imageAspect are ignored; only the texture's name is
            // recorded.
            GuiState.Record("texture", position, new GUIContent(image.name), null);
        }

        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords)
        {
            // The texture coordinates are ignored.
            DrawTexture(position, image);
        }

        // ---------------------------------------------------------------- Button, Toggle

        public static bool Button(Rect position, string text) => Button(position, GUIContent.Temp(text), skin.button);
        public static bool Button(Rect position, Texture image) => Button(position, GUIContent.Temp(image), skin.button);
        public static bool Button(Rect position, GUIContent content) => Button(position, content, skin.button);
        public static bool Button(Rect position, string text, GUIStyle style) => Button(position, GUIContent.Temp(text), style);
        public static bool Button(Rect position, Texture image, GUIStyle style) => Button(position, GUIContent.Temp(image), style);

        /// <summary>True when the left or right mouse button is released over it after being pressed over it.</summary>
        public static bool Button(Rect position, GUIContent content, GUIStyle style)
        {
            int id = GuiState.NextId();
            bool clicked = DoButtonLike(id, position);
            GuiState.Record("button", position, content, GuiState.IsHot(id, position) ? "pressed" : null);
            return clicked;
        }

        public static bool RepeatButton(Rect position, string text) => RepeatButton(position, GUIContent.Temp(text), skin.button);
        public static bool RepeatButton(Rect position, GUIContent content) => RepeatButton(position, content, skin.button);
        public static bool RepeatButton(Rect position, string text, GUIStyle style) => RepeatButton(position, GUIContent.Temp(text), style);

        /// <summary>True in every pass while the mouse button pressed over it is held over it.</summary>
        public static bool RepeatButton(Rect position, GUIContent content, GUIStyle style)
        {
            int id = GuiState.NextId();
            bool released = DoButtonLike(id, position);
            bool held = GuiState.IsHot(id, position) && GuiState.IsHover(position);
            GuiState.Record("button", position, content, held ? "pressed" : null);
            return held || released;
        }

        private static bool DoButtonLike(int id, Rect position)
        {
            Event e = Event.current;
            if (e == null || !enabled)
            {
                return false;
            }
            switch (e.type)
            {
                case EventType.MouseDown:
                    if ((e.button == 0 || e.button == 1) && GuiState.IsHover(position))
                    {
                        GuiState.SetHot(id, position);
                        e.Use();
                    }
                    break;
                case EventType.MouseDrag:
                    if (GuiState.IsHot(id, position))
                    {
                        e.Use();
                    }
                    break;
                case EventType.MouseUp:
                    if (GuiState.IsHot(id, position))
                    {
                        GuiState.ReleaseHot();
                        e.Use();
                        if (GuiState.IsHover(position))
                        {
                            changed = true;
                            return true;
                        }
                    }
                    break;
            }
            return false;
        }

        public static bool Toggle(Rect position, bool value, string text) => Toggle(position, value, GUIContent.Temp(text), skin.toggle);
        public static bool Toggle(Rect position, bool value, Texture image) => Toggle(position, value, GUIContent.Temp(image), skin.toggle);
        public static bool Toggle(Rect position, bool value, GUIContent content) => Toggle(position, value, content, skin.toggle);
        public static bool Toggle(Rect position, bool value, string text, GUIStyle style) => Toggle(position, value, GUIContent.Temp(text), style);
        public static bool Toggle(Rect position, bool value, Texture image, GUIStyle style) => Toggle(position, value, GUIContent.Temp(image), style);

        /// <summary>Flips when the mouse button is released over it after being pressed over it.</summary>
        public static bool Toggle(Rect position, bool value, GUIContent content, GUIStyle style)
        {
            int id = GuiState.NextId();
            if (DoButtonLike(id, position))
            {
                value = !value;
            }
            GuiState.Record("toggle", position, content, value ? "on" : "off");
            return value;
        }

        // ---------------------------------------------------------------- Text fields

        public static string TextField(Rect position, string text) => DoTextField(position, text, -1, skin.textField, false);
        public static string TextField(Rect position, string text, int maxLength) => DoTextField(position, text, maxLength, skin.textField, false);
        public static string TextField(Rect position, string text, GUIStyle style) => DoTextField(position, text, -1, style, false);
        public static string TextField(Rect position, string text, int maxLength, GUIStyle style) => DoTextField(position, text, maxLength, style, false);
        public static string TextArea(Rect position, string text) => DoTextField(position, text, -1, skin.textArea, true);
        public static string TextArea(Rect position, string text, int maxLength) => DoTextField(position, text, maxLength, skin.textArea, true);
        public static string TextArea(Rect position, string text, GUIStyle style) => DoTextField(position, text, -1, style, true);
        public static string TextArea(Rect position, string text, int maxLength, GUIStyle style) => DoTextField(position, text, maxLength, style, true);

        public static string PasswordField(Rect position, string password, char maskChar)
        {
            // maskChar is ignored: the field records and returns the plain text.
            return DoTextField(position, password, -1, skin.textField, false);
        }

        /// <summary>
        /// A click in it gives it keyboard focus; while focused it takes typed characters and Backspace
        /// (Return only in a text area).
        /// </summary>
        internal static string DoTextField(Rect position, string text, int maxLength, GUIStyle style, bool multiline)
        {
            if (text == null)
            {
                throw new ArgumentNullException(nameof(text));
            }
            int id = GuiState.NextId();
            string key = GuiState.ControlKey(id);
            bool focused = GuiState.FocusKey == key;
            if (focused)
            {
                GuiState.KeyboardControlId = id;
            }
            Event e = Event.current;
            if (e != null && enabled)
            {
                switch (e.type)
                {
                    case EventType.MouseDown:
                        if (GuiState.IsHover(position))
                        {
                            GuiState.FocusKey = key;
                            GuiState.KeyboardControlId = id;
                            GuiState.FocusSetThisPass = true;
                            GuiState.SetHot(id, position);
                            focused = true;
                            e.Use();
                        }
                        break;
                    case EventType.MouseUp:
                        if (GuiState.IsHot(id, position))
                        {
                            GuiState.ReleaseHot();
                            e.Use();
                        }
                        break;
                    case EventType.KeyDown:
                        if (focused)
                        {
                            string edited = ApplyKey(text, e, multiline);
                            if (edited != null)
                            {
                                if (maxLength >= 0 && edited.Length > maxLength)
                                {
                                    edited = edited.Substring(0, maxLength);
                                }
                                if (edited != text)
                                {
                                    changed = true;
                                }
                                text = edited;
                                e.Use();
                            }
                        }
                        break;
                }
            }
            GuiState.Record("textfield", position, new GUIContent(text), text);
            return text;
        }

        /// <summary>The text after the key event, or null when the field does not take the key.</summary>
        private static string ApplyKey(string text, Event e, bool multiline)
        {
            // Only typing at the end and Backspace are handled: there is no caret, selection,
            // Delete, arrow keys or clipboard shortcuts, unlike Unity's text editing.
            char c = e.character;
            if (e.keyCode == KeyCode.Backspace || c == '\b')
            {
                return text.Length > 0 ? text.Substring(0, text.Length - 1) : text;
            }
            if (c == '\n' || c == '\r' || e.keyCode == KeyCode.Return || e.keyCode == KeyCode.KeypadEnter)
            {
                return multiline ? text + "\n" : null;
            }
            if (c == '\t' || e.keyCode == KeyCode.Escape)
            {
                return null;
            }
            if (c != '\0' && !char.IsControl(c))
            {
                return text + c;
            }
            return null;
        }

        // ---------------------------------------------------------------- Sliders

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            return HorizontalSlider(position, value, leftValue, rightValue, skin.horizontalSlider, skin.horizontalSliderThumb);
        }

        /// <summary>While pressed on it, the value follows the mouse: left + (right - left) * fraction of x within the rect.</summary>
        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue, GUIStyle slider, GUIStyle thumb)
        {
            int id = GuiState.NextId();
            Event e = Event.current;
            if (e != null && enabled)
            {
                switch (e.type)
                {
                    case EventType.MouseDown:
                        if (e.button == 0 && GuiState.IsHover(position))
                        {
                            GuiState.SetHot(id, position);
                            value = SliderValue(position, leftValue, rightValue);
                            changed = true;
                            e.Use();
                        }
                        break;
                    case EventType.MouseDrag:
                        if (GuiState.IsHot(id, position))
                        {
                            value = SliderValue(position, leftValue, rightValue);
                            changed = true;
                            e.Use();
                        }
                        break;
                    case EventType.MouseUp:
                        if (GuiState.IsHot(id, position))
                        {
                            value = SliderValue(position, leftValue, rightValue);
                            GuiState.ReleaseHot();
                            e.Use();
                        }
                        break;
                }
            }
            GuiState.Record("slider", position, GUIContent.none, Format(value));
            return value;
        }

        private static float SliderValue(Rect position, float left, float right)
        {
            // The thumb's size and the slider and thumb styles play no part; the fraction spans
            // the whole rect.
            float fraction = position.width > 0f ? Mathf.Clamp01((GuiState.LocalMouse.x - position.x) / position.width) : 0f;
            return left + (right - left) * fraction;
        }

        // ---------------------------------------------------------------- Selection grid

        public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount) => SelectionGrid(position, selected, GUIContent.Temp(texts), xCount, skin.button);
        public static int SelectionGrid(Rect position, int selected, GUIContent[] content, int xCount) => SelectionGrid(position, selected, content, xCount, skin.button);
        public static int SelectionGrid(Rect position, int selected, string[] texts, int xCount, GUIStyle style) => SelectionGrid(position, selected, GUIContent.Temp(texts), xCount, style);

        /// <summary>Cells left to right, top to bottom; a click on a cell selects it.</summary>
        public static int SelectionGrid(Rect position, int selected, GUIContent[] contents, int xCount, GUIStyle style)
        {
            style = Or(style, skin.button);
            if (contents == null || contents.Length == 0)
            {
                return selected;
            }
            xCount = Math.Max(1, xCount);
            int rows = (contents.Length + xCount - 1) / xCount;
            float spacingX = Math.Max(style.margin.left, style.margin.right);
            float spacingY = Math.Max(style.margin.top, style.margin.bottom);
            float cellWidth = (position.width - spacingX * (xCount - 1)) / xCount;
            float cellHeight = (position.height - spacingY * (rows - 1)) / rows;
            int result = selected;
            for (int i = 0; i < contents.Length; i++)
            {
                int col = i % xCount;
                int row = i / xCount;
                Rect cell = new Rect(position.x + col * (cellWidth + spacingX), position.y + row * (cellHeight + spacingY), cellWidth, cellHeight);
                int id = GuiState.NextId();
                if (DoButtonLike(id, cell))
                {
                    result = i;
                }
                GuiState.Record("selectiongrid", cell, contents[i], i == selected ? "on" : "off");
            }
            return result;
        }

        public static int Toolbar(Rect position, int selected, string[] texts)
        {
            return SelectionGrid(position, selected, GUIContent.Temp(texts), texts.Length, skin.button);
        }

        // ---------------------------------------------------------------- Groups and windows

        public static void BeginGroup(Rect position) => BeginGroup(position, GUIContent.none, GUIStyle.none);
        public static void BeginGroup(Rect position, string text) => BeginGroup(position, GUIContent.Temp(text), GUIStyle.none);
        public static void BeginGroup(Rect position, GUIContent content) => BeginGroup(position, content, GUIStyle.none);
        public static void BeginGroup(Rect position, GUIStyle style) => BeginGroup(position, GUIContent.none, style);
        public static void BeginGroup(Rect position, string text, GUIStyle style) => BeginGroup(position, GUIContent.Temp(text), style);

        /// <summary>Starts a group: later coordinates are relative to its top left, and drawing is clipped to it.</summary>
        public static void BeginGroup(Rect position, GUIContent content, GUIStyle style)
        {
            GuiState.NextId();
            if (style != null && style != GUIStyle.none || content != null && (content.text.Length > 0 || content.image != null))
            {
                GuiState.Record("group", position, content, null);
            }
            GuiState.PushFrame(position.position, position);
        }

        public static void EndGroup()
        {
            GuiState.PopFrame();
        }

        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text) => Window(id, clientRect, func, GUIContent.Temp(text), skin.window);
        public static Rect Window(int id, Rect clientRect, WindowFunction func, Texture image) => Window(id, clientRect, func, GUIContent.Temp(image), skin.window);
        public static Rect Window(int id, Rect clientRect, WindowFunction func, GUIContent content) => Window(id, clientRect, func, content, skin.window);
        public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style) => Window(id, clientRect, func, GUIContent.Temp(text), style);
        public static Rect Window(int id, Rect clientRect, WindowFunction func, Texture image, GUIStyle style) => Window(id, clientRect, func, GUIContent.Temp(image), style);

        /// <summary>
        /// Records the window, then calls func(id) at once with the window's offset applied to drawing and to the mouse,
        /// and its own layout area (inside the style's padding). Returns the rect, moved when DragWindow dragged it.
        /// </summary>
        public static Rect Window(int id, Rect clientRect, WindowFunction func, GUIContent content, GUIStyle style)
        {
            style = Or(style, GUIStyle.none);
            GuiState.NextId();
            GuiState.Record("window", clientRect, content, null);
            GuiState.WindowContext outer = GuiState.CurrentWindow;
            GuiState.WindowContext window = new GuiState.WindowContext { Id = id, Rect = clientRect };
            GuiState.CurrentWindow = window;
            GuiState.PushFrame(clientRect.position, clientRect);
            GUILayoutState.BeginWindowLayout(clientRect, style);
            try
            {
                // The window function runs inside this call; Unity calls window functions after
                // the OnGUI that declared them returns.
                func?.Invoke(id);
            }
            finally
            {
                GUILayoutState.EndWindowLayout();
                GuiState.PopFrame();
                GuiState.CurrentWindow = outer;
            }
            return window.Rect;
        }

        /// <summary>
        /// No modal behaviour: this is an ordinary window, and controls outside it still take
        /// input.
        /// </summary>
        public static Rect ModalWindow(int id, Rect clientRect, WindowFunction func, string text) => Window(id, clientRect, func, text);
        public static Rect ModalWindow(int id, Rect clientRect, WindowFunction func, GUIContent content, GUIStyle style) => Window(id, clientRect, func, content, style);

        public static void DragWindow()
        {
            DragWindow(new Rect(0f, 0f, 10000f, 10000f));
        }

        /// <summary>Inside a window function: pressing in position (window space) and dragging moves the window.</summary>
        public static void DragWindow(Rect position)
        {
            GuiState.WindowContext window = GuiState.CurrentWindow;
            Event e = Event.current;
            if (window == null || e == null)
            {
                return;
            }
            switch (e.type)
            {
                case EventType.MouseDown:
                    if (e.button == 0 && GuiState.IsHover(position))
                    {
                        GuiState.DraggingWindow = window.Id;
                        GuiState.DragLastScreen = GuiState.ScreenMouse;
                        e.Use();
                    }
                    break;
                case EventType.MouseDrag:
                    if (GuiState.DraggingWindow == window.Id)
                    {
                        Vector2 now = GuiState.ScreenMouse;
                        Vector3 d = GuiState.Matrix.inverse.MultiplyVector(new Vector3(now.x - GuiState.DragLastScreen.x, now.y - GuiState.DragLastScreen.y, 0f));
                        Rect r = window.Rect;
                        r.x += d.x;
                        r.y += d.y;
                        window.Rect = r;
                        GuiState.DragLastScreen = now;
                        e.Use();
                    }
                    break;
                case EventType.MouseUp:
                    if (GuiState.DraggingWindow == window.Id)
                    {
                        GuiState.DraggingWindow = null;
                        e.Use();
                    }
                    break;
            }
        }

        /// <summary>
        /// Does nothing here: windows are not reordered.
        /// </summary>
        public static void BringWindowToFront(int windowID)
        {
        }

        /// <summary>
        /// Does nothing here.
        /// </summary>
        public static void BringWindowToBack(int windowID)
        {
        }

        /// <summary>
        /// Does nothing here.
        /// </summary>
        public static void FocusWindow(int windowID)
        {
        }

        /// <summary>
        /// Does nothing here.
        /// </summary>
        public static void UnfocusWindow()
        {
        }

        // ---------------------------------------------------------------- Focus

        /// <summary>Names the next control, so FocusControl and GetNameOfFocusedControl can refer to it.</summary>
        public static void SetNextControlName(string name)
        {
            GuiState.NextControlName = name;
        }

        public static string GetNameOfFocusedControl()
        {
            string key = GuiState.FocusKey;
            return key == null || key.StartsWith("#", StringComparison.Ordinal) ? "" : key;
        }

        /// <summary>Gives keyboard focus to the control of that name (kept across frames); "" or null removes focus.</summary>
        public static void FocusControl(string name)
        {
            GuiState.FocusKey = string.IsNullOrEmpty(name) ? null : name;
            GuiState.KeyboardControlId = 0;
            GuiState.FocusSetThisPass = true;
        }
    }

    /// <summary>IMGUI utilities: control ids, hot and keyboard controls, point conversion, clipboard, pivots.</summary>
    public static class GUIUtility
    {
        /// <summary>
        /// An in-memory string, not the system clipboard as in Unity.
        /// </summary>
        private static string s_CopyBuffer = "";

        public static string systemCopyBuffer
        {
            get { return s_CopyBuffer; }
            set { s_CopyBuffer = value ?? ""; }
        }

        public static int hotControl
        {
            get { return GuiState.HotControl; }
            set
            {
                GuiState.HotControl = value;
                GuiState.HotScreenRect = null;
            }
        }

        public static int keyboardControl
        {
            get { return GuiState.FocusKey == null ? 0 : GuiState.KeyboardControlId; }
            set
            {
                GuiState.KeyboardControlId = value;
                GuiState.FocusKey = value == 0 ? null : "#" + value;
                GuiState.FocusSetThisPass = true;
            }
        }

        /// <summary>
        /// Hint, focus type, content and rect are ignored; the id comes from GuiState.NextId alone.
        /// </summary>
        public static int GetControlID(FocusType focus) => GuiState.NextId();
        public static int GetControlID(int hint, FocusType focus) => GuiState.NextId();
        public static int GetControlID(int hint, FocusType focus, Rect position) => GuiState.NextId();
        public static int GetControlID(GUIContent contents, FocusType focus) => GuiState.NextId();
        public static int GetControlID(GUIContent contents, FocusType focus, Rect position) => GuiState.NextId();

        /// <summary>From the current GUI space (groups, windows, GUI.matrix applied) to the screen (top-left origin).</summary>
        public static Vector2 GUIToScreenPoint(Vector2 guiPoint)
        {
            return GuiState.LocalToScreen(guiPoint);
        }

        public static Vector2 ScreenToGUIPoint(Vector2 screenPoint)
        {
            return GuiState.ScreenToLocal(screenPoint);
        }

        public static Rect GUIToScreenRect(Rect guiRect)
        {
            return GuiState.LocalRectToScreen(guiRect);
        }

        public static Rect ScreenToGUIRect(Rect screenRect)
        {
            Vector2 a = ScreenToGUIPoint(screenRect.min);
            Vector2 b = ScreenToGUIPoint(screenRect.max);
            return Rect.MinMaxRect(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Max(a.x, b.x), Math.Max(a.y, b.y));
        }

        /// <summary>GUI.matrix = T(pivot) R(angle) T(-pivot) * GUI.matrix, the pivot in the current group's space.</summary>
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            Vector2 p = pivotPoint + GuiState.Offset;
            Matrix4x4 m = Matrix4x4.TRS(new Vector3(p.x, p.y, 0f), Quaternion.Euler(0f, 0f, angle), Vector3.one)
                * Matrix4x4.TRS(new Vector3(-p.x, -p.y, 0f), Quaternion.identity, Vector3.one);
            GUI.matrix = m * GUI.matrix;
        }

        public static void ScaleAroundPivot(Vector2 scale, Vector2 pivotPoint)
        {
            Vector2 p = pivotPoint + GuiState.Offset;
            Matrix4x4 m = Matrix4x4.TRS(new Vector3(p.x, p.y, 0f), Quaternion.identity, new Vector3(scale.x, scale.y, 1f))
                * Matrix4x4.TRS(new Vector3(-p.x, -p.y, 0f), Quaternion.identity, Vector3.one);
            GUI.matrix = m * GUI.matrix;
        }

        public static void ExitGUI()
        {
            throw new ExitGUIException();
        }

        internal static void Reset()
        {
            s_CopyBuffer = "";
        }
    }

    public sealed class ExitGUIException : Exception
    {
    }
}

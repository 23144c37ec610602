// Stand-in for the Unity engine (UnityEngine): not Unity's code; plain, does only what SeltaVel.Ui calls.
using System;

namespace UnityEngine
{
    /// <summary>Event types with Unity's names and values.</summary>
    public enum EventType
    {
        MouseDown = 0,
        MouseUp = 1,
        MouseMove = 2,
        MouseDrag = 3,
        KeyDown = 4,
        KeyUp = 5,
        ScrollWheel = 6,
        Repaint = 7,
        Layout = 8,
        DragUpdated = 9,
        DragPerform = 10,
        DragExited = 15,
        Ignore = 11,
        Used = 12,
        ValidateCommand = 13,
        ExecuteCommand = 14,
        ContextClick = 16,
        MouseEnterWindow = 20,
        MouseLeaveWindow = 21
    }

    [Flags]
    public enum EventModifiers
    {
        None = 0,
        Shift = 1,
        Control = 2,
        Alt = 4,
        Command = 8,
        Numeric = 16,
        CapsLock = 32,
        FunctionKey = 64
    }

    /// <summary>
    /// A GUI event. The stand-in delivers one per queued input (and Layout and Repaint passes); while it is being
    /// delivered, mousePosition is in the GUI space of the current group, area, scroll view, window and GUI.matrix.
    /// </summary>
    public sealed class Event
    {
        private Vector2 m_MousePosition;
        internal Vector2 m_ScreenMouse;
        internal bool m_Live;

        public Event()
        {
        }

        /// <summary>
        /// displayIndex is not copied.
        /// </summary>
        public Event(Event other)
        {
            type = other.type;
            rawType = other.rawType;
            button = other.button;
            m_MousePosition = other.mousePosition;
            m_ScreenMouse = other.m_ScreenMouse;
            delta = other.delta;
            keyCode = other.keyCode;
            character = other.character;
            modifiers = other.modifiers;
            clickCount = other.clickCount;
            pressure = other.pressure;
            commandName = other.commandName;
        }

        /// <summary>The event being processed (null outside OnGUI, as Unity's).</summary>
        public static Event current { get; set; }

        public EventType type { get; set; }
        public EventType rawType { get; internal set; }
        public int button { get; set; }
        public Vector2 delta { get; set; }
        public KeyCode keyCode { get; set; }
        public char character { get; set; }
        public EventModifiers modifiers { get; set; }
        public int clickCount { get; set; }
        public float pressure { get; set; }
        public string commandName { get; set; } = "";
        public int displayIndex { get; set; }

        public Vector2 mousePosition
        {
            get { return m_Live ? GuiState.ScreenToLocal(m_ScreenMouse) : m_MousePosition; }
            set
            {
                if (m_Live)
                {
                    m_ScreenMouse = GuiState.LocalToScreen(value);
                }
                m_MousePosition = value;
            }
        }

        public bool shift
        {
            get { return (modifiers & EventModifiers.Shift) != 0; }
            set { modifiers = value ? modifiers | EventModifiers.Shift : modifiers & ~EventModifiers.Shift; }
        }

        public bool control
        {
            get { return (modifiers & EventModifiers.Control) != 0; }
            set { modifiers = value ? modifiers | EventModifiers.Control : modifiers & ~EventModifiers.Control; }
        }

        public bool alt
        {
            get { return (modifiers & EventModifiers.Alt) != 0; }
            set { modifiers = value ? modifiers | EventModifiers.Alt : modifiers & ~EventModifiers.Alt; }
        }

        public bool command
        {
            get { return (modifiers & EventModifiers.Command) != 0; }
            set { modifiers = value ? modifiers | EventModifiers.Command : modifiers & ~EventModifiers.Command; }
        }

        public bool capsLock => (modifiers & EventModifiers.CapsLock) != 0;
        public bool numeric => (modifiers & EventModifiers.Numeric) != 0;
        public bool functionKey => (modifiers & EventModifiers.FunctionKey) != 0;

        public bool isKey => type == EventType.KeyDown || type == EventType.KeyUp;

        public bool isMouse => type == EventType.MouseDown || type == EventType.MouseUp || type == EventType.MouseMove
            || type == EventType.MouseDrag || type == EventType.ContextClick;

        public bool isScrollWheel => type == EventType.ScrollWheel;

        /// <summary>Marks the event used: its type becomes Used, so other controls ignore it.</summary>
        public void Use()
        {
            if (type == EventType.Repaint || type == EventType.Layout)
            {
                Debug.LogWarning("Event.Use() should not be called for events of type " + type);
            }
            type = EventType.Used;
        }

        /// <summary>The type as a control with this id sees it: mouse events are Ignore for others while a control is hot.</summary>
        public EventType GetTypeForControl(int controlID)
        {
            if (GUIUtility.hotControl == 0 || GUIUtility.hotControl == controlID)
            {
                return type;
            }
            switch (type)
            {
                case EventType.MouseDown:
                case EventType.MouseUp:
                case EventType.MouseMove:
                case EventType.MouseDrag:
                    return EventType.Ignore;
                default:
                    return type;
            }
        }

        public static Event KeyboardEvent(string key)
        {
            Event e = new Event();
            e.type = EventType.KeyDown;
            e.rawType = EventType.KeyDown;
            if (!string.IsNullOrEmpty(key))
            {
                // Only a single character or a KeyCode name is read; Unity's also takes modifier
                // prefixes such as ^ and #, while here any other string gives a KeyDown with no
                // key.
                if (key.Length == 1)
                {
                    e.character = key[0];
                    e.keyCode = Input.KeyCodeForChar(key[0]);
                }
                else if (Enum.TryParse(key, true, out KeyCode k))
                {
                    e.keyCode = k;
                }
            }
            return e;
        }

        public override string ToString()
        {
            return "Event:" + type + " button:" + button + " mouse:" + mousePosition + " key:" + keyCode + " char:" + (int)character;
        }
    }
}

// Stand-in for the Unity engine (UnityEngine): not Unity's code; plain, does only what SeltaVel.Ui calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The input state of the current frame, made by the stand-in from the input queued for the frame
    /// (GetKeyDown is true in the frame a key went down, and so on). mousePosition has y from the bottom of the screen.
    /// </summary>
    public static class Input
    {
        private static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
        private static Vector2 s_GuiMouse;
        private static Vector2 s_MouseDelta;
        private static Vector2 s_ScrollDelta;
        private static string s_InputString = "";

        /// <summary>Mouse position in pixels, origin at the bottom left of the screen.</summary>
        public static Vector3 mousePosition => new Vector3(s_GuiMouse.x, Screen.height - s_GuiMouse.y, 0f);

        /// <summary>Wheel movement this frame: y is +1 per notch away from the user, as Unity's.</summary>
        public static Vector2 mouseScrollDelta => s_ScrollDelta;

        public static string inputString => s_InputString;
        public static bool anyKey => s_Held.Count > 0;
        public static bool anyKeyDown => s_Down.Count > 0;
        /// <summary>
        /// This stub always gives true, whereas Unity reports whether a mouse device is actually
        /// present.
        /// </summary>
        public static bool mousePresent => true;
        /// <summary>
        /// These are fixed values in this stub, which models no IME input, unlike Unity, where they
        /// follow the active input method editor and its composition.
        /// </summary>
        public static bool imeIsSelected => false;
        public static string compositionString => "";

        public static bool GetKey(KeyCode key) => s_Held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => s_Down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => s_Up.Contains(key);
        public static bool GetKey(string name) => GetKey(KeyCodeForName(name));
        public static bool GetKeyDown(string name) => GetKeyDown(KeyCodeForName(name));
        public static bool GetKeyUp(string name) => GetKeyUp(KeyCodeForName(name));
        public static bool GetMouseButton(int button) => GetKey(MouseKey(button));
        public static bool GetMouseButtonDown(int button) => GetKeyDown(MouseKey(button));
        public static bool GetMouseButtonUp(int button) => GetKeyUp(MouseKey(button));

        /// <summary>Axes of Unity's default input settings: Horizontal, Vertical, Mouse X, Mouse Y, Mouse ScrollWheel.</summary>
        public static float GetAxis(string axisName)
        {
            switch (axisName)
            {
                case "Horizontal":
                    // Keyboard axes jump straight to -1, 0 or 1 in this stub with no smoothing,
                    // whereas Unity's GetAxis moves toward that target using the axis's
                    // sensitivity and gravity settings.
                    return (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1f : 0f) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1f : 0f);
                case "Vertical":
                    return (GetKey(KeyCode.UpArrow) || GetKey(KeyCode.W) ? 1f : 0f) - (GetKey(KeyCode.DownArrow) || GetKey(KeyCode.S) ? 1f : 0f);
                case "Mouse X":
                    return s_MouseDelta.x * 0.1f;
                case "Mouse Y":
                    return -s_MouseDelta.y * 0.1f;
                case "Mouse ScrollWheel":
                    return s_ScrollDelta.y * 0.1f;
                default:
                    throw new ArgumentException("Input Axis " + axisName + " is not setup.");
            }
        }

        public static float GetAxisRaw(string axisName)
        {
            // This gives the same value as GetAxis here, whereas in Unity only GetAxisRaw skips
            // the smoothing, so GetAxisRaw and GetAxis differ there while a key is held or just
            // released.
            return GetAxis(axisName);
        }

        public static void ResetInputAxes()
        {
            s_Held.Clear();
            s_Down.Clear();
            s_Up.Clear();
        }

        internal static KeyCode MouseKey(int button)
        {
            return KeyCode.Mouse0 + Mathf.Clamp(button, 0, 6);
        }

        /// <summary>The key that types this character, or None.</summary>
        internal static KeyCode KeyCodeForChar(char c)
        {
            if (c >= 'A' && c <= 'Z')
            {
                return (KeyCode)char.ToLowerInvariant(c);
            }
            if (c == '\n' || c == '\r')
            {
                return KeyCode.Return;
            }
            if (c == '\b')
            {
                return KeyCode.Backspace;
            }
            if (c == '\t')
            {
                return KeyCode.Tab;
            }
            if (c >= ' ' && c <= '~' && Enum.IsDefined(typeof(KeyCode), (int)c))
            {
                return (KeyCode)c;
            }
            return KeyCode.None;
        }

        /// <summary>The character a key types by default ('\0' for none).</summary>
        public static char CharForKey(KeyCode key)
        {
            switch (key)
            {
                case KeyCode.Return:
                case KeyCode.KeypadEnter:
                    return '\n';
                case KeyCode.Backspace:
                    return '\b';
                case KeyCode.Tab:
                    return '\t';
                case KeyCode.Space:
                    return ' ';
            }
            int code = (int)key;
            if (code > 32 && code <= 126)
            {
                return (char)code;
            }
            if (key >= KeyCode.Keypad0 && key <= KeyCode.Keypad9)
            {
                return (char)('0' + (key - KeyCode.Keypad0));
            }
            return '\0';
        }

        private static readonly Dictionary<string, KeyCode> s_Names = new Dictionary<string, KeyCode>(StringComparer.OrdinalIgnoreCase)
        {
            { "space", KeyCode.Space },
            { "return", KeyCode.Return },
            { "enter", KeyCode.KeypadEnter },
            { "escape", KeyCode.Escape },
            { "tab", KeyCode.Tab },
            { "backspace", KeyCode.Backspace },
            { "delete", KeyCode.Delete },
            { "up", KeyCode.UpArrow },
            { "down", KeyCode.DownArrow },
            { "left", KeyCode.LeftArrow },
            { "right", KeyCode.RightArrow },
            { "left shift", KeyCode.LeftShift },
            { "right shift", KeyCode.RightShift },
            { "left ctrl", KeyCode.LeftControl },
            { "right ctrl", KeyCode.RightControl },
            { "left alt", KeyCode.LeftAlt },
            { "right alt", KeyCode.RightAlt },
            { "left cmd", KeyCode.LeftCommand },
            { "right cmd", KeyCode.RightCommand },
            { "home", KeyCode.Home },
            { "end", KeyCode.End },
            { "page up", KeyCode.PageUp },
            { "page down", KeyCode.PageDown },
            { "insert", KeyCode.Insert }
        };

        /// <summary>Unity's key names: "a", "1", "space", "left shift", "f1", "[1]", "mouse 0" ...</summary>
        internal static KeyCode KeyCodeForName(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("Input Key named: " + name + " is unknown");
            }
            if (s_Names.TryGetValue(name, out KeyCode named))
            {
                return named;
            }
            if (name.Length == 1)
            {
                KeyCode key = KeyCodeForChar(char.ToLowerInvariant(name[0]));
                if (key != KeyCode.None)
                {
                    return key;
                }
            }
            if (name.Length == 3 && name[0] == '[' && name[2] == ']' && char.IsDigit(name[1]))
            {
                return KeyCode.Keypad0 + (name[1] - '0');
            }
            if (name.StartsWith("mouse ", StringComparison.OrdinalIgnoreCase) && int.TryParse(name.Substring(6), out int button))
            {
                return MouseKey(button);
            }
            if ((name[0] == 'f' || name[0] == 'F') && int.TryParse(name.Substring(1), out int number) && number >= 1 && number <= 15)
            {
                return KeyCode.F1 + (number - 1);
            }
            throw new ArgumentException("Input Key named: " + name + " is unknown");
        }

        /// <summary>Starts a frame: clears this frame's downs and ups and applies the frame's queued input in order.</summary>
        internal static void BeginFrame(IEnumerable<QueuedInput> inputs)
        {
            s_Down.Clear();
            s_Up.Clear();
            s_InputString = "";
            s_ScrollDelta = Vector2.zero;
            Vector2 start = s_GuiMouse;
            foreach (QueuedInput q in inputs)
            {
                s_GuiMouse = q.Mouse;
                switch (q.Type)
                {
                    case EventType.KeyDown:
                        if (q.Key != KeyCode.None)
                        {
                            if (s_Held.Add(q.Key))
                            {
                                s_Down.Add(q.Key);
                            }
                            if (q.Typed)
                            {
                                s_Held.Remove(q.Key);
                                s_Up.Add(q.Key);
                            }
                        }
                        if (q.Character != '\0')
                        {
                            s_InputString += q.Character;
                        }
                        break;
                    case EventType.KeyUp:
                        if (s_Held.Remove(q.Key))
                        {
                            s_Up.Add(q.Key);
                        }
                        break;
                    case EventType.MouseDown:
                        if (s_Held.Add(MouseKey(q.Button)))
                        {
                            s_Down.Add(MouseKey(q.Button));
                        }
                        break;
                    case EventType.MouseUp:
                        if (s_Held.Remove(MouseKey(q.Button)))
                        {
                            s_Up.Add(MouseKey(q.Button));
                        }
                        break;
                    case EventType.ScrollWheel:
                        s_ScrollDelta += new Vector2(-q.Delta.x / 3f, -q.Delta.y / 3f);
                        break;
                }
            }
            s_MouseDelta = s_GuiMouse - start;
        }

        internal static Vector2 GuiMouse => s_GuiMouse;

        internal static void Reset()
        {
            s_Held.Clear();
            s_Down.Clear();
            s_Up.Clear();
            s_GuiMouse = Vector2.zero;
            s_MouseDelta = Vector2.zero;
            s_ScrollDelta = Vector2.zero;
            s_InputString = "";
        }
    }

    /// <summary>One queued input: its event type, the screen mouse position it carries (GUI space, top-left origin), etc.</summary>
    internal sealed class QueuedInput
    {
        public EventType Type;
        public Vector2 Mouse;
        public Vector2 Delta;
        public int Button;
        public KeyCode Key;
        public char Character;
        public EventModifiers Modifiers;
        public bool Typed;
    }
}

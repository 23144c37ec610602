// Stand-in for the Unity engine (UnityEngine): not Unity's code; plain, does only what SeltaVel.Ui calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// The harness that plays Unity's host: queues input, runs frames, and reports what the last Repaint drew.
    /// Mouse positions are screen points in GUI coordinates (top-left origin).
    /// </summary>
    public static class StandIn
    {
        private static readonly List<QueuedInput> s_Queue = new List<QueuedInput>();
        private static readonly HashSet<KeyCode> s_QueuedHeld = new HashSet<KeyCode>();
        private static readonly HashSet<int> s_QueuedButtons = new HashSet<int>();
        private static Vector2 s_QueuedMouse;

        /// <summary>Runs one frame, consuming the queued input events.</summary>
        public static void Frame()
        {
            List<QueuedInput> inputs = new List<QueuedInput>(s_Queue);
            s_Queue.Clear();
            Engine.Frame(inputs);
        }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++)
            {
                Frame();
            }
        }

        private static EventModifiers Modifiers()
        {
            EventModifiers modifiers = EventModifiers.None;
            if (s_QueuedHeld.Contains(KeyCode.LeftShift) || s_QueuedHeld.Contains(KeyCode.RightShift))
            {
                modifiers |= EventModifiers.Shift;
            }
            if (s_QueuedHeld.Contains(KeyCode.LeftControl) || s_QueuedHeld.Contains(KeyCode.RightControl))
            {
                modifiers |= EventModifiers.Control;
            }
            if (s_QueuedHeld.Contains(KeyCode.LeftAlt) || s_QueuedHeld.Contains(KeyCode.RightAlt) || s_QueuedHeld.Contains(KeyCode.AltGr))
            {
                modifiers |= EventModifiers.Alt;
            }
            if (s_QueuedHeld.Contains(KeyCode.LeftCommand) || s_QueuedHeld.Contains(KeyCode.RightCommand))
            {
                modifiers |= EventModifiers.Command;
            }
            return modifiers;
        }

        private static void Enqueue(EventType type, Vector2 delta, int button, KeyCode key, char character, bool typed)
        {
            s_Queue.Add(new QueuedInput
            {
                Type = type,
                Mouse = s_QueuedMouse,
                Delta = delta,
                Button = button,
                Key = key,
                Character = character,
                Modifiers = Modifiers(),
                Typed = typed
            });
        }

        /// <summary>Queues a move to screen point (x, y); a MouseDrag event while a button is held.</summary>
        public static void MouseMove(float x, float y)
        {
            Vector2 from = s_QueuedMouse;
            s_QueuedMouse = new Vector2(x, y);
            int button = 0;
            foreach (int heldButton in s_QueuedButtons)
            {
                button = heldButton;
                break;
            }
            Enqueue(s_QueuedButtons.Count > 0 ? EventType.MouseDrag : EventType.MouseMove, s_QueuedMouse - from, button, KeyCode.None, '\0', false);
        }

        /// <summary>Queues a press of a mouse button at the current mouse position.</summary>
        public static void MouseDown(int button)
        {
            s_QueuedButtons.Add(button);
            Enqueue(EventType.MouseDown, Vector2.zero, button, KeyCode.None, '\0', false);
        }

        public static void MouseUp(int button)
        {
            s_QueuedButtons.Remove(button);
            Enqueue(EventType.MouseUp, Vector2.zero, button, KeyCode.None, '\0', false);
        }

        /// <summary>Queues a wheel turn: delta as Unity's Event.delta.y (positive scrolls down; 3 per notch).</summary>
        public static void Scroll(float delta)
        {
            Enqueue(EventType.ScrollWheel, new Vector2(0f, delta), 0, KeyCode.None, '\0', false);
        }

        /// <summary>
        /// Queues a move to the centre of the control drawn last (in the last Repaint) whose text equals text (else the
        /// first whose text contains it, ignoring case), then a press and release. False if there is no such control.
        /// </summary>
        public static bool Click(string text, int button = 0)
        {
            if (!Hover(text))
            {
                return false;
            }
            MouseDown(button);
            MouseUp(button);
            return true;
        }

        /// <summary>Queues a move to the centre of that control.</summary>
        public static bool Hover(string text)
        {
            DrawnControl control = Find(text);
            if (control == null)
            {
                return false;
            }
            Vector2 centre = control.VisibleRect.center;
            MouseMove(centre.x, centre.y);
            return true;
        }

        /// <summary>Queues a move to its centre, a press, drags (MouseDrag events) to screen x at the same y, and a release.</summary>
        public static bool Drag(string text, float x)
        {
            DrawnControl control = Find(text);
            if (control == null)
            {
                return false;
            }
            Vector2 centre = control.VisibleRect.center;
            MouseMove(centre.x, centre.y);
            MouseDown(0);
            const int steps = 4;
            for (int i = 1; i <= steps; i++)
            {
                MouseMove(centre.x + (x - centre.x) * i / steps, centre.y);
            }
            MouseUp(0);
            return true;
        }

        public static void KeyDown(KeyCode key, char character = '\0')
        {
            s_QueuedHeld.Add(key);
            Enqueue(EventType.KeyDown, Vector2.zero, 0, key, character, false);
        }

        public static void KeyUp(KeyCode key)
        {
            s_QueuedHeld.Remove(key);
            Enqueue(EventType.KeyUp, Vector2.zero, 0, key, '\0', false);
        }

        /// <summary>Down and up; Return gives '\n', Backspace '\b', Tab '\t', Space ' ', letters their lower-case character.</summary>
        public static void Key(KeyCode key)
        {
            KeyDown(key, Input.CharForKey(key));
            KeyUp(key);
        }

        /// <summary>A KeyDown event per character, with the character and its key (None when no key types it).</summary>
        public static void Type(string text)
        {
            if (text == null)
            {
                return;
            }
            foreach (char c in text)
            {
                KeyCode key = Input.KeyCodeForChar(c);
                EventModifiers saved = Modifiers();
                s_Queue.Add(new QueuedInput
                {
                    Type = EventType.KeyDown,
                    Mouse = s_QueuedMouse,
                    Key = key,
                    Character = c,
                    Modifiers = char.IsUpper(c) ? saved | EventModifiers.Shift : saved,
                    Typed = true
                });
            }
        }

        /// <summary>What the last Repaint drew, in drawing order.</summary>
        public static IReadOnlyList<DrawnControl> Drawn => GuiState.LastDrawn;

        /// <summary>The control last drawn with exactly that text, else the first whose text contains it (ignoring case), or null.</summary>
        public static DrawnControl Find(string text)
        {
            if (text == null)
            {
                return null;
            }
            List<DrawnControl> drawn = GuiState.LastDrawn;
            for (int i = drawn.Count - 1; i >= 0; i--)
            {
                if (drawn[i].Text == text)
                {
                    return drawn[i];
                }
            }
            foreach (DrawnControl control in drawn)
            {
                if (control.Text != null && control.Text.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    return control;
                }
            }
            return null;
        }

        /// <summary>All of Drawn, one control a line: kind, rect, text, tooltip, state.</summary>
        public static string Show()
        {
            StringBuilder sb = new StringBuilder();
            foreach (DrawnControl control in GuiState.LastDrawn)
            {
                sb.AppendLine(control.ToString());
            }
            return sb.ToString();
        }

        /// <summary>
        /// For tests: destroys all objects and behaviours, clears the input queue and state, focus, drag state, resources
        /// cache, GUI state and recorded controls; Time to 0, Screen to 1920x1080, Application's recorded URLs, clipboard.
        /// </summary>
        public static void Reset()
        {
            Engine.Reset();
            s_Queue.Clear();
            s_QueuedHeld.Clear();
            s_QueuedButtons.Clear();
            s_QueuedMouse = Vector2.zero;
            Event.current = null;
            Input.Reset();
            GuiState.Reset();
            GUI.Reset();
            GUIUtility.Reset();
            Resources.Reset();
            Time.Reset();
            Screen.Reset();
            QualitySettings.Reset();
            Application.Reset();
            AudioSource.Played.Clear();
            Random.Reset();
        }
    }

    /// <summary>One control drawn in a Repaint pass: kind, screen rect, text, tooltip and state.</summary>
    public class DrawnControl
    {
        public string Kind;
        public Rect Rect;
        public string Text;
        public string Tooltip;
        public string State;

        /// <summary>The part of Rect inside the clipping of its groups, areas, scroll views and windows.</summary>
        public Rect VisibleRect;

        /// <summary>The id of the window it was drawn in, if any.</summary>
        public int? Window;

        private static string Format(float f)
        {
            return f.ToString("0.#", CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(Kind).Append(" (").Append(Format(Rect.x)).Append(',').Append(Format(Rect.y)).Append(',')
                .Append(Format(Rect.width)).Append('x').Append(Format(Rect.height)).Append(") \"").Append(Text).Append('"');
            if (!string.IsNullOrEmpty(Tooltip))
            {
                sb.Append(" tip:\"").Append(Tooltip).Append('"');
            }
            if (State != null)
            {
                sb.Append(" [").Append(State).Append(']');
            }
            return sb.ToString();
        }
    }
}

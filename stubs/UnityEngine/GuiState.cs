// Stand-in for the Unity engine (UnityEngine): not Unity's code; plain, does only what SeltaVel.Ui calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// The IMGUI state behind GUI, GUILayout and GUIUtility: coordinate frames (groups, areas, scroll views, windows),
    /// GUI.matrix, control ids, hot and keyboard controls, window dragging, tooltips and the record of drawn controls.
    /// Screen point = GUI.matrix * (frame offset + local point).
    /// </summary>
    internal static class GuiState
    {
        internal struct Frame
        {
            public Vector2 Offset;
            public Rect Clip;
        }

        internal sealed class WindowContext
        {
            public int Id;
            public Rect Rect;
        }

        private static readonly List<Frame> s_Frames = new List<Frame>();
        private static Matrix4x4 s_Matrix = Matrix4x4.identity;
        private static Matrix4x4 s_Inverse = Matrix4x4.identity;

        internal static int ControlCounter;
        internal static List<DrawnControl> Recording;
        internal static List<DrawnControl> LastDrawn = new List<DrawnControl>();

        internal static int HotControl;
        internal static Rect? HotScreenRect;
        internal static string FocusKey;
        internal static int KeyboardControlId;
        internal static bool FocusSetThisPass;
        internal static string NextControlName;
        internal static string LastControlName;

        internal static WindowContext CurrentWindow;
        internal static int? DraggingWindow;
        internal static Vector2 DragLastScreen;

        internal static string Tooltip = "";
        internal static Dictionary<int, Vector2> ScrollContent = new Dictionary<int, Vector2>();

        internal static Matrix4x4 Matrix
        {
            get { return s_Matrix; }
            set
            {
                s_Matrix = value;
                s_Inverse = value.inverse;
            }
        }

        internal static Vector2 Offset => s_Frames.Count == 0 ? Vector2.zero : s_Frames[s_Frames.Count - 1].Offset;

        internal static Rect Clip => s_Frames.Count == 0 ? new Rect(-100000f, -100000f, 200000f, 200000f) : s_Frames[s_Frames.Count - 1].Clip;

        internal static Vector2 LocalToScreen(Vector2 p)
        {
            Vector3 s = s_Matrix.MultiplyPoint3x4(new Vector3(p.x + Offset.x, p.y + Offset.y, 0f));
            return new Vector2(s.x, s.y);
        }

        internal static Vector2 ScreenToLocal(Vector2 s)
        {
            Vector3 p = s_Inverse.MultiplyPoint3x4(new Vector3(s.x, s.y, 0f));
            return new Vector2(p.x - Offset.x, p.y - Offset.y);
        }

        /// <summary>The screen bounding box of a local rectangle.</summary>
        internal static Rect LocalRectToScreen(Rect r)
        {
            Vector2 a = LocalToScreen(new Vector2(r.xMin, r.yMin));
            Vector2 b = LocalToScreen(new Vector2(r.xMax, r.yMin));
            Vector2 c = LocalToScreen(new Vector2(r.xMin, r.yMax));
            Vector2 d = LocalToScreen(new Vector2(r.xMax, r.yMax));
            float minX = Math.Min(Math.Min(a.x, b.x), Math.Min(c.x, d.x));
            float maxX = Math.Max(Math.Max(a.x, b.x), Math.Max(c.x, d.x));
            float minY = Math.Min(Math.Min(a.y, b.y), Math.Min(c.y, d.y));
            float maxY = Math.Max(Math.Max(a.y, b.y), Math.Max(c.y, d.y));
            return Rect.MinMaxRect(minX, minY, maxX, maxY);
        }

        internal static Rect Intersect(Rect a, Rect b)
        {
            float x0 = Math.Max(a.xMin, b.xMin);
            float y0 = Math.Max(a.yMin, b.yMin);
            float x1 = Math.Min(a.xMax, b.xMax);
            float y1 = Math.Min(a.yMax, b.yMax);
            return Rect.MinMaxRect(x0, y0, Math.Max(x0, x1), Math.Max(y0, y1));
        }

        /// <summary>Enters a coordinate frame whose origin is local point (x, y); clipped to clipLocal when given.</summary>
        internal static void PushFrame(Vector2 origin, Rect? clipLocal)
        {
            Rect clip = Clip;
            if (clipLocal.HasValue)
            {
                clip = Intersect(clip, LocalRectToScreen(clipLocal.Value));
            }
            s_Frames.Add(new Frame { Offset = Offset + origin, Clip = clip });
        }

        internal static void PopFrame()
        {
            if (s_Frames.Count > 0)
            {
                s_Frames.RemoveAt(s_Frames.Count - 1);
            }
        }

        internal static Event Current => Event.current;

        internal static bool HasEvent => Event.current != null;

        internal static EventType CurrentType => Event.current == null ? EventType.Ignore : Event.current.type;

        internal static Vector2 ScreenMouse => Event.current != null ? Event.current.m_ScreenMouse : Input.GuiMouse;

        internal static Vector2 LocalMouse => ScreenToLocal(ScreenMouse);

        /// <summary>Whether the mouse is over a local rectangle and inside the current clip.</summary>
        internal static bool IsHover(Rect local)
        {
            return local.Contains(LocalMouse) && Clip.Contains(ScreenMouse);
        }

        internal static int NextId()
        {
            ControlCounter++;
            LastControlName = NextControlName;
            NextControlName = null;
            return ControlCounter;
        }

        internal static string ControlKey(int id)
        {
            return LastControlName ?? ("#" + id);
        }

        /// <summary>Whether this control is the pressed one: matched by its screen rect (ids can shift between frames), else by id.</summary>
        internal static bool IsHot(int id, Rect local)
        {
            if (HotControl == 0)
            {
                return false;
            }
            // Unity's GUIUtility.hotControl is compared by id alone, but this stub first compares
            // the pressed control's screen rect, allowing 0.01 on each of x, y, width and height,
            // and falls back to the id only when no rect was stored.
            if (HotScreenRect.HasValue)
            {
                return SameRect(HotScreenRect.Value, LocalRectToScreen(local));
            }
            return HotControl == id;
        }

        private static bool SameRect(Rect a, Rect b)
        {
            return Math.Abs(a.x - b.x) < 0.01f && Math.Abs(a.y - b.y) < 0.01f && Math.Abs(a.width - b.width) < 0.01f && Math.Abs(a.height - b.height) < 0.01f;
        }

        internal static void SetHot(int id, Rect local)
        {
            HotControl = id;
            HotScreenRect = LocalRectToScreen(local);
        }

        internal static void ReleaseHot()
        {
            HotControl = 0;
            HotScreenRect = null;
        }

        /// <summary>Sets GUI.tooltip when the mouse is over the control and it has a tooltip.</summary>
        internal static void CheckTooltip(Rect local, GUIContent content)
        {
            if (content != null && !string.IsNullOrEmpty(content.tooltip) && IsHover(local))
            {
                Tooltip = content.tooltip;
            }
        }

        internal static void Record(string kind, Rect local, GUIContent content, string state)
        {
            CheckTooltip(local, content);
            if (Recording == null)
            {
                return;
            }
            DrawnControl d = Make(kind, local, content, state);
            if (d != null)
            {
                Recording.Add(d);
            }
        }

        internal static void RecordAt(int index, string kind, Rect local, GUIContent content, string state)
        {
            if (Recording == null)
            {
                return;
            }
            DrawnControl d = Make(kind, local, content, state);
            if (d != null)
            {
                Recording.Insert(Math.Min(Math.Max(index, 0), Recording.Count), d);
            }
        }

        private static DrawnControl Make(string kind, Rect local, GUIContent content, string state)
        {
            Rect screen = LocalRectToScreen(local);
            Rect visible = Intersect(screen, Clip);
            if (visible.width <= 0f && screen.width > 0f || visible.height <= 0f && screen.height > 0f)
            {
                return null;
            }
            DrawnControl d = new DrawnControl();
            d.Kind = kind;
            d.Rect = screen;
            d.VisibleRect = visible;
            d.Text = content?.text ?? "";
            d.Tooltip = content?.tooltip ?? "";
            d.State = state;
            d.Window = CurrentWindow?.Id;
            return d;
        }

        /// <summary>Starts one OnGUI pass over all behaviours for the current event.</summary>
        internal static void BeginPass(Event e)
        {
            ControlCounter = 0;
            Tooltip = "";
            FocusSetThisPass = false;
            Recording = e.type == EventType.Repaint ? new List<DrawnControl>() : null;
        }

        /// <summary>Resets what Unity resets before each OnGUI call.</summary>
        internal static void BeginOnGui()
        {
            s_Frames.Clear();
            Matrix = Matrix4x4.identity;
            CurrentWindow = null;
            NextControlName = null;
            GUI.ResetPerCall();
            GUILayoutState.Begin();
        }

        internal static void EndOnGui()
        {
            s_Frames.Clear();
            GUILayoutState.End();
            Matrix = Matrix4x4.identity;
            CurrentWindow = null;
        }

        internal static void EndPass(Event e)
        {
            if (Recording != null)
            {
                LastDrawn = Recording;
                Recording = null;
            }
            if (e.rawType == EventType.MouseDown && !FocusSetThisPass)
            {
                FocusKey = null;
                KeyboardControlId = 0;
            }
            if (e.rawType == EventType.MouseUp)
            {
                ReleaseHot();
                DraggingWindow = null;
            }
        }

        internal static void Reset()
        {
            s_Frames.Clear();
            Matrix = Matrix4x4.identity;
            ControlCounter = 0;
            Recording = null;
            LastDrawn = new List<DrawnControl>();
            ReleaseHot();
            FocusKey = null;
            KeyboardControlId = 0;
            FocusSetThisPass = false;
            NextControlName = null;
            LastControlName = null;
            CurrentWindow = null;
            DraggingWindow = null;
            Tooltip = "";
            ScrollContent.Clear();
            GUILayoutState.Reset();
        }
    }
}

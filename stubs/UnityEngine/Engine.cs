// Stand-in for the Unity engine (UnityEngine): not Unity's code; plain, does only what SeltaVel.Ui calls.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>
    /// The engine loop: keeps the live objects and behaviours and runs frames as Unity does. Messages (Awake, OnEnable,
    /// Start, FixedUpdate, Update, LateUpdate, OnGUI, OnDisable, OnDestroy) are parameterless instance methods of any
    /// visibility, called by reflection. Nothing is caught: exceptions propagate.
    /// </summary>
    internal static class Engine
    {
        private static readonly List<Object> s_Objects = new List<Object>();
        private static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        private static readonly HashSet<MonoBehaviour> s_Awoken = new HashSet<MonoBehaviour>();
        private static readonly HashSet<MonoBehaviour> s_Started = new HashSet<MonoBehaviour>();
        private static readonly List<Object> s_PendingDestroy = new List<Object>();
        private static readonly Dictionary<string, MethodInfo> s_Methods = new Dictionary<string, MethodInfo>();
        private static float s_FixedAccumulator;
        private static bool s_InFrame;

        internal static IEnumerable<Object> AllLiveObjects()
        {
            foreach (Object o in s_Objects.ToArray())
            {
                if (!o.m_Destroyed)
                {
                    yield return o;
                }
            }
        }

        internal static void RegisterGameObject(GameObject go)
        {
            s_Objects.Add(go);
        }

        internal static void RegisterObject(Object o)
        {
            s_Objects.Add(o);
        }

        internal static void Unregister(Object o)
        {
            s_Objects.Remove(o);
        }

        // ---------------------------------------------------------------- Messages

        private static MethodInfo FindMessage(Type type, string name)
        {
            string key = type.AssemblyQualifiedName + ":" + name;
            if (s_Methods.TryGetValue(key, out MethodInfo cached))
            {
                return cached;
            }
            MethodInfo found = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
            {
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (found != null)
                {
                    break;
                }
            }
            s_Methods[key] = found;
            return found;
        }

        internal static bool HasMessage(Object target, string name)
        {
            return FindMessage(target.GetType(), name) != null;
        }

        /// <summary>Calls the message if the object has it; exceptions propagate unwrapped.</summary>
        internal static void CallMessage(Object target, string name)
        {
            MethodInfo m = FindMessage(target.GetType(), name);
            if (m == null)
            {
                return;
            }
            // An exception thrown by a message here reaches the caller and ends the frame. Unity
            // logs the exception and goes on calling the other scripts.
            try
            {
                m.Invoke(target, null);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        // ---------------------------------------------------------------- Life cycle

        internal static void ComponentAdded(Component c)
        {
            s_Objects.Add(c);
            if (c is MonoBehaviour mb)
            {
                s_Behaviours.Add(mb);
                if (mb.gameObject.activeInHierarchy && !mb.gameObject.m_IsPrefab)
                {
                    Awake(mb);
                    if (mb.isActiveAndEnabled)
                    {
                        CallMessage(mb, "OnEnable");
                    }
                }
            }
        }

        private static void Awake(MonoBehaviour mb)
        {
            if (s_Awoken.Add(mb))
            {
                CallMessage(mb, "Awake");
            }
        }

        internal static void EnabledChanged(Behaviour b, bool wasLive)
        {
            if (!(b is MonoBehaviour mb) || mb.gameObject == null || mb.gameObject.m_IsPrefab)
            {
                return;
            }
            bool live = mb.isActiveAndEnabled;
            if (!wasLive && live)
            {
                Awake(mb);
                CallMessage(mb, "OnEnable");
            }
            else if (wasLive && !live && s_Awoken.Contains(mb))
            {
                CallMessage(mb, "OnDisable");
            }
        }

        internal static void ActivityChanged(GameObject go, List<Behaviour> before)
        {
            if (go.m_IsPrefab)
            {
                return;
            }
            List<Behaviour> after = go.LiveBehaviours();
            foreach (Behaviour b in before)
            {
                if (!after.Contains(b) && b is MonoBehaviour mb && s_Awoken.Contains(mb))
                {
                    CallMessage(mb, "OnDisable");
                }
            }
            foreach (Behaviour b in after)
            {
                if (!before.Contains(b) && b is MonoBehaviour mb)
                {
                    Awake(mb);
                    CallMessage(mb, "OnEnable");
                }
            }
        }

        internal static void Destroy(Object obj, bool immediate)
        {
            // Outside a frame, the object is destroyed at once here. Unity's Destroy always waits
            // until the current update loop is over, and only DestroyImmediate acts at once.
            if (immediate || !s_InFrame)
            {
                DoDestroy(obj);
                return;
            }
            if (!obj.m_DestroyPending)
            {
                obj.m_DestroyPending = true;
                s_PendingDestroy.Add(obj);
            }
        }

        private static void FlushDestroy()
        {
            while (s_PendingDestroy.Count > 0)
            {
                Object o = s_PendingDestroy[0];
                s_PendingDestroy.RemoveAt(0);
                DoDestroy(o);
            }
        }

        private static void DoDestroy(Object obj)
        {
            if (obj.m_Destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                foreach (Transform child in new List<Transform>(go.transform.m_Children))
                {
                    DoDestroy(child.gameObject);
                }
                for (int i = go.m_Components.Count - 1; i >= 1; i--)
                {
                    DoDestroy(go.m_Components[i]);
                }
                Transform t = go.transform;
                if (t.m_Parent != null)
                {
                    t.m_Parent.m_Children.Remove(t);
                    t.m_Parent = null;
                }
                t.m_Destroyed = true;
                go.m_Destroyed = true;
                s_Objects.Remove(t);
                s_Objects.Remove(go);
                return;
            }
            if (obj is Transform transform)
            {
                DoDestroy(transform.gameObject);
                return;
            }
            if (obj is MonoBehaviour mb)
            {
                if (mb.isActiveAndEnabled && s_Awoken.Contains(mb))
                {
                    CallMessage(mb, "OnDisable");
                }
                mb.m_Destroyed = true;
                if (s_Awoken.Contains(mb))
                {
                    CallMessage(mb, "OnDestroy");
                }
                s_Behaviours.Remove(mb);
                s_Awoken.Remove(mb);
                s_Started.Remove(mb);
                mb.gameObject?.m_Components.Remove(mb);
                s_Objects.Remove(mb);
                return;
            }
            if (obj is Component c)
            {
                c.m_Destroyed = true;
                c.gameObject?.m_Components.Remove(c);
                s_Objects.Remove(c);
                return;
            }
            if (obj is ScriptableObject)
            {
                CallMessage(obj, "OnDisable");
                obj.m_Destroyed = true;
                CallMessage(obj, "OnDestroy");
                s_Objects.Remove(obj);
                return;
            }
            obj.m_Destroyed = true;
            s_Objects.Remove(obj);
        }

        // ---------------------------------------------------------------- Frames

        private static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (MonoBehaviour mb in s_Behaviours)
            {
                if (mb.isActiveAndEnabled)
                {
                    list.Add(mb);
                }
            }
            return list;
        }

        private static void EnsureStarted(MonoBehaviour mb)
        {
            if (s_Started.Add(mb))
            {
                CallMessage(mb, "Start");
            }
        }

        private static void CallAll(string message)
        {
            foreach (MonoBehaviour mb in Live())
            {
                if (!mb.isActiveAndEnabled)
                {
                    continue;
                }
                EnsureStarted(mb);
                if (mb.isActiveAndEnabled)
                {
                    CallMessage(mb, message);
                }
            }
            FlushDestroy();
        }

        /// <summary>
        /// One frame: advance Time by 1/60 s, apply the queued input to Input, Start what has not started, FixedUpdate
        /// per 0.02 s step, Update, LateUpdate, then OnGUI for each queued event (a Layout pass before each) and for
        /// Repaint (a Layout pass before it).
        /// </summary>
        internal static void Frame(List<QueuedInput> inputs)
        {
            s_InFrame = true;
            try
            {
                // Every frame here lasts exactly Time.FrameLength, whereas Unity measures the real
                // time that has passed.
                Time.unscaledDeltaTime = Time.FrameLength;
                Time.deltaTime = Time.FrameLength * Time.timeScale;
                Time.unscaledTime += Time.unscaledDeltaTime;
                Time.time += Time.deltaTime;
                Time.realtimeSinceStartup += Time.FrameLength;
                Time.frameCount++;
                Input.BeginFrame(inputs);

                foreach (MonoBehaviour mb in Live())
                {
                    if (mb.isActiveAndEnabled)
                    {
                        EnsureStarted(mb);
                    }
                }
                FlushDestroy();

                s_FixedAccumulator += Time.deltaTime;
                float step = Time.fixedDeltaTime > 0f ? Time.fixedDeltaTime : 0.02f;
                float savedDelta = Time.deltaTime;
                // This loop sets no limit on how many fixed steps one frame may run. Unity caps
                // the time a frame can catch up at Time.maximumDeltaTime.
                while (s_FixedAccumulator >= step - 1e-6f)
                {
                    s_FixedAccumulator -= step;
                    Time.fixedTime += step;
                    Time.deltaTime = step;
                    CallAll("FixedUpdate");
                }
                Time.deltaTime = savedDelta;

                CallAll("Update");
                CallAll("LateUpdate");

                foreach (QueuedInput q in inputs)
                {
                    Event e = MakeEvent(q);
                    GuiPass(LayoutOf(e));
                    GuiPass(e);
                }
                Event repaint = new Event { type = EventType.Repaint, rawType = EventType.Repaint, m_ScreenMouse = Input.GuiMouse };
                GuiPass(LayoutOf(repaint));
                GuiPass(repaint);
            }
            finally
            {
                Event.current = null;
                s_InFrame = false;
                FlushDestroy();
            }
        }

        private static Event MakeEvent(QueuedInput q)
        {
            Event e = new Event();
            e.type = q.Type;
            e.rawType = q.Type;
            e.m_ScreenMouse = q.Mouse;
            e.button = q.Button;
            e.delta = q.Delta;
            e.keyCode = q.Key;
            e.character = q.Character;
            e.modifiers = q.Modifiers;
            // Every press and release gets a clickCount of 1 here, whereas Unity reports 2 for a
            // double click.
            e.clickCount = q.Type == EventType.MouseDown || q.Type == EventType.MouseUp ? 1 : 0;
            return e;
        }

        private static Event LayoutOf(Event e)
        {
            Event layout = new Event(e);
            layout.type = EventType.Layout;
            layout.rawType = EventType.Layout;
            layout.m_ScreenMouse = e.m_ScreenMouse;
            return layout;
        }

        private static void GuiPass(Event e)
        {
            Event.current = e;
            e.m_Live = true;
            GuiState.BeginPass(e);
            try
            {
                foreach (MonoBehaviour mb in Live())
                {
                    if (!mb.isActiveAndEnabled || !HasMessage(mb, "OnGUI"))
                    {
                        continue;
                    }
                    EnsureStarted(mb);
                    if (!mb.isActiveAndEnabled)
                    {
                        continue;
                    }
                    GuiState.BeginOnGui();
                    try
                    {
                        CallMessage(mb, "OnGUI");
                    }
                    catch (ExitGUIException)
                    {
                    }
                    finally
                    {
                        GuiState.EndOnGui();
                    }
                }
                GuiState.EndPass(e);
            }
            finally
            {
                e.m_Live = false;
                Event.current = null;
            }
            FlushDestroy();
        }

        /// <summary>Destroys everything (calling OnDisable/OnDestroy as Unity does when its scene goes) and clears the loop.</summary>
        internal static void Reset()
        {
            s_PendingDestroy.Clear();
            s_InFrame = false;
            foreach (Object o in s_Objects.ToArray())
            {
                if (o is GameObject go && go.transform.parent == null)
                {
                    DoDestroy(go);
                }
            }
            foreach (Object o in s_Objects.ToArray())
            {
                DoDestroy(o);
            }
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_Awoken.Clear();
            s_Started.Clear();
            s_FixedAccumulator = 0f;
        }
    }
}

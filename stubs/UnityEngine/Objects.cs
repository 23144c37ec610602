// Stand-in for the Unity engine (UnityEngine): not Unity's code; plain, does only what SeltaVel.Ui calls.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's object model: objects that compare equal to null once destroyed, game
    /// objects with their components, transforms, UI rect transforms, cameras, canvases, audio and
    /// fonts. Lifetime events go to Engine, and copies and filled fields come from Serialisation.
    /// </summary>
    [Flags]
    public enum HideFlags
    {
        None = 0,
        HideInHierarchy = 1,
        HideInInspector = 2,
        DontSaveInEditor = 4,
        NotEditable = 8,
        DontSaveInBuild = 16,
        DontUnloadUnusedAsset = 32,
        DontSave = 52,
        HideAndDontSave = 61
    }

    /// <summary>
    /// The base of engine objects. Equal to null (and false) once destroyed, as Unity's.
    /// </summary>
    public class Object
    {
        private string m_Name = "";
        internal bool m_Destroyed;
        internal bool m_DestroyPending;

        public string name
        {
            get { return m_Name; }
            set { m_Name = value ?? ""; }
        }

        public HideFlags hideFlags { get; set; }

        public int GetInstanceID()
        {
            // Runtime hash codes are not guaranteed to be unique, whereas Unity's instance ids
            // are.
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other) || (other == null && m_Destroyed);
        }

        public override int GetHashCode()
        {
            return GetInstanceID();
        }

        private static bool IsNullLike(Object o)
        {
            return ReferenceEquals(o, null) || o.m_Destroyed;
        }

        public static bool operator ==(Object x, Object y)
        {
            bool xNull = IsNullLike(x);
            bool yNull = IsNullLike(y);
            if (xNull || yNull)
            {
                return xNull && yNull;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public static implicit operator bool(Object exists)
        {
            return !IsNullLike(exists);
        }

        /// <summary>Destroys the object at the end of the current frame phase (at once outside a frame).</summary>
        public static void Destroy(Object obj)
        {
            if (IsNullLike(obj))
            {
                return;
            }
            Engine.Destroy(obj, false);
        }

        /// <summary>
        /// The delay t is ignored, so the object is destroyed just as by Destroy(obj); Unity waits
        /// t seconds first.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            Destroy(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            if (IsNullLike(obj))
            {
                return;
            }
            Engine.Destroy(obj, true);
        }

        /// <summary>
        /// allowDestroyingAssets is ignored in this stub; Unity refuses to destroy an asset unless
        /// it is true.
        /// </summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            DestroyImmediate(obj);
        }

        /// <summary>
        /// Empty in this stub; Unity keeps the target alive when a new scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }

        public static Object Instantiate(Object original)
        {
            if (IsNullLike(original))
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            Object copy = Serialisation.CloneObject(original);
            copy.name = original.name + "(Clone)";
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (Object o in Engine.AllLiveObjects())
            {
                if (o is T t)
                {
                    return t;
                }
            }
            return null;
        }

        internal virtual void OnDestroyedByEngine()
        {
        }
    }

    /// <summary>A scene object holding components; its transform is made with it.</summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        private bool m_ActiveSelf = true;
        internal bool m_IsPrefab;

        public GameObject()
            : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            Transform t = new Transform();
            t.m_GameObject = this;
            m_Components.Add(t);
            Engine.RegisterGameObject(this);
        }

        public GameObject(string name, params Type[] components)
            : this(name)
        {
            foreach (Type type in components)
            {
                AddComponent(type);
            }
        }

        public Transform transform => (Transform)m_Components[0];
        public GameObject gameObject => this;
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf => m_ActiveSelf;

        public bool activeInHierarchy
        {
            get
            {
                if (!m_ActiveSelf || m_Destroyed)
                {
                    return false;
                }
                Transform parent = transform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
            {
                return;
            }
            List<Behaviour> before = LiveBehaviours();
            m_ActiveSelf = value;
            Engine.ActivityChanged(this, before);
        }

        internal List<Behaviour> LiveBehaviours()
        {
            List<Behaviour> list = new List<Behaviour>();
            CollectBehaviours(list);
            return list;
        }

        private void CollectBehaviours(List<Behaviour> list)
        {
            foreach (Component c in m_Components)
            {
                if (c is Behaviour b && b.isActiveAndEnabled)
                {
                    list.Add(b);
                }
            }
            foreach (Transform child in transform.m_Children)
            {
                child.gameObject.CollectBehaviours(list);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform))
            {
                return transform;
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            c.name = name;
            m_Components.Add(c);
            Engine.ComponentAdded(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && c is T t)
                {
                    return t;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in m_Components)
            {
                if (!c.m_Destroyed && c is T t)
                {
                    list.Add(t);
                }
            }
            return list.ToArray();
        }

        public T GetComponentInChildren<T>()
        {
            T own = GetComponent<T>();
            if (own != null)
            {
                return own;
            }
            foreach (Transform child in transform.m_Children)
            {
                T found = child.gameObject.GetComponentInChildren<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        public static GameObject Find(string name)
        {
            foreach (Object o in Engine.AllLiveObjects())
            {
                if (o is GameObject g && g.name == name && g.activeInHierarchy)
                {
                    return g;
                }
            }
            return null;
        }
    }

    /// <summary>Base of everything attached to a GameObject.</summary>
    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject?.transform;

        public string tag
        {
            get { return m_GameObject.tag; }
            set { m_GameObject.tag = value; }
        }

        public T GetComponent<T>()
        {
            return m_GameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return m_GameObject.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return m_GameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return m_GameObject.GetComponentInChildren<T>();
        }
    }

    /// <summary>A component that can be enabled and disabled.</summary>
    public class Behaviour : Component
    {
        private bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value)
                {
                    return;
                }
                bool wasLive = isActiveAndEnabled;
                m_Enabled = value;
                Engine.EnabledChanged(this, wasLive);
            }
        }

        public bool isActiveAndEnabled => m_Enabled && !m_Destroyed && m_GameObject != null && m_GameObject.activeInHierarchy;
    }

    /// <summary>
    /// A script component. The stand-in calls its Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate, OnGUI,
    /// OnDisable and OnDestroy by reflection, as Unity does.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        public bool useGUILayout { get; set; } = true;

        /// <summary>
        /// The method is called at once, whatever time is; Unity calls it after time seconds.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            Engine.CallMessage(this, methodName);
        }

        /// <summary>
        /// Does nothing in this stub; Unity cancels every pending Invoke on this behaviour.
        /// </summary>
        public void CancelInvoke()
        {
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    /// <summary>A data object. CreateInstance fills its serialisable fields as Unity's deserialiser leaves them.</summary>
    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Activator.CreateInstance(type, true);
            Serialisation.Fill(so);
            Engine.RegisterObject(so);
            Engine.CallMessage(so, "Awake");
            Engine.CallMessage(so, "OnEnable");
            return so;
        }

        public static ScriptableObject CreateInstance(string className)
        {
            foreach (System.Reflection.Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type type = assembly.GetType(className);
                if (type != null)
                {
                    return CreateInstance(type);
                }
            }
            return null;
        }
    }

    public enum Space
    {
        World = 0,
        Self = 1
    }

    /// <summary>Position, rotation and scale in a hierarchy.</summary>
    public class Transform : Component, System.Collections.IEnumerable
    {
        internal Transform m_Parent;
        internal readonly List<Transform> m_Children = new List<Transform>();
        private Vector3 m_LocalPosition = Vector3.zero;
        private Quaternion m_LocalRotation = Quaternion.identity;
        private Vector3 m_LocalScale = Vector3.one;

        public Vector3 localPosition
        {
            get { return m_LocalPosition; }
            set { m_LocalPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return m_LocalRotation; }
            set { m_LocalRotation = value; }
        }

        public Vector3 localScale
        {
            get { return m_LocalScale; }
            set { m_LocalScale = value; }
        }

        public Vector3 position
        {
            get
            {
                return m_Parent == null ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition);
            }
            set
            {
                m_LocalPosition = m_Parent == null ? value : m_Parent.InverseTransformPoint(value);
            }
        }

        public Quaternion rotation
        {
            get
            {
                return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation;
            }
            set
            {
                m_LocalRotation = m_Parent == null ? value : Quaternion.Inverse(m_Parent.rotation) * value;
            }
        }

        public Vector3 lossyScale => m_Parent == null ? m_LocalScale : Vector3.Scale(m_Parent.lossyScale, m_LocalScale);

        /// <summary>
        /// Only a setter here; Unity's eulerAngles can also be read.
        /// </summary>
        public Vector3 eulerAngles
        {
            set { rotation = Quaternion.Euler(value); }
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;

        public Transform parent
        {
            get { return m_Parent; }
            set { SetParent(value, true); }
        }

        public Transform root => m_Parent == null ? this : m_Parent.root;
        public int childCount => m_Children.Count;

        public Transform GetChild(int index)
        {
            return m_Children[index];
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            if (m_Parent != null)
            {
                m_Parent.m_Children.Remove(this);
            }
            m_Parent = newParent;
            if (newParent != null)
            {
                newParent.m_Children.Add(this);
            }
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Transform Find(string n)
        {
            foreach (Transform child in m_Children)
            {
                if (child.gameObject.name == n)
                {
                    return child;
                }
            }
            int slash = n.IndexOf('/');
            if (slash > 0)
            {
                Transform first = Find(n.Substring(0, slash));
                return first?.Find(n.Substring(slash + 1));
            }
            return null;
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = m_LocalRotation * Vector3.Scale(m_LocalScale, p) + m_LocalPosition;
            return m_Parent == null ? local : m_Parent.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 inParent = m_Parent == null ? p : m_Parent.InverseTransformPoint(p);
            Vector3 unrotated = Quaternion.Inverse(m_LocalRotation) * (inParent - m_LocalPosition);
            return new Vector3(
                m_LocalScale.x != 0f ? unrotated.x / m_LocalScale.x : 0f,
                m_LocalScale.y != 0f ? unrotated.y / m_LocalScale.y : 0f,
                m_LocalScale.z != 0f ? unrotated.z / m_LocalScale.z : 0f);
        }

        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }

        public void Rotate(Vector3 axis, float angle)
        {
            localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
        }

        /// <summary>Rotates the transform about an axis through a world point by angle degrees.</summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return new List<Transform>(m_Children).GetEnumerator();
        }
    }

    /// <summary>The transform of a UI element.</summary>
    public sealed class RectTransform : Transform
    {
        public enum Axis
        {
            Horizontal = 0,
            Vertical = 1
        }

        /// <summary>
        /// anchoredPosition, sizeDelta and the anchors are plain stored values, kept apart from
        /// localPosition (anchoredPosition3D only copies z); in Unity they are derived from one
        /// another and from the parent rect.
        /// </summary>
        public Vector2 anchoredPosition { get; set; }
        public Vector2 sizeDelta { get; set; }
        public Vector2 anchorMin { get; set; }
        public Vector2 anchorMax { get; set; }
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);

        public Vector3 anchoredPosition3D
        {
            get { return new Vector3(anchoredPosition.x, anchoredPosition.y, localPosition.z); }
            set
            {
                anchoredPosition = new Vector2(value.x, value.y);
                Vector3 lp = localPosition;
                localPosition = new Vector3(lp.x, lp.y, value.z);
            }
        }

        /// <summary>
        /// Built from pivot and sizeDelta alone, for example pivot (0.5, 0.5) and sizeDelta (100,
        /// 40) give (-50, -20, 100, 40); Unity's rect also grows with the gap between anchorMin and
        /// anchorMax in the parent, so the two agree only when the anchors coincide.
        /// </summary>
        public Rect rect => new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y);

        /// <summary>
        /// Writes size straight into sizeDelta, which matches Unity only when the two anchors
        /// coincide on that axis.
        /// </summary>
        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            Vector2 s = sizeDelta;
            if (axis == Axis.Horizontal)
            {
                s.x = size;
            }
            else
            {
                s.y = size;
            }
            sizeDelta = s;
        }
    }

    public enum CameraClearFlags
    {
        Skybox = 1,
        Color = 2,
        SolidColor = 2,
        Depth = 3,
        Nothing = 4
    }

    /// <summary>A camera; WorldToScreenPoint uses a plain perspective projection from its transform.</summary>
    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// Falls back to the first live camera when none is tagged MainCamera; Unity returns null
        /// in that case.
        /// </summary>
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (Object o in Engine.AllLiveObjects())
                {
                    if (o is Camera c && c.isActiveAndEnabled)
                    {
                        if (c.tag == "MainCamera")
                        {
                            return c;
                        }
                        if (first == null)
                        {
                            first = c;
                        }
                    }
                }
                return first;
            }
        }

        public bool allowHDR { get; set; } = true;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public float depth { get; set; }
        public float farClipPlane { get; set; } = 1000f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float fieldOfView { get; set; } = 60f;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public int cullingMask { get; set; } = -1;

        /// <summary>Normalised viewport rectangle (0..1, origin bottom left).</summary>
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        public Rect pixelRect => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
        public float aspect => pixelRect.height > 0f ? pixelRect.width / pixelRect.height : 1f;

        /// <summary>Screen point in pixels, origin bottom left, z the distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Transform t = transform;
            Vector3 p = Quaternion.Inverse(t.rotation) * (position - t.position);
            Rect pr = pixelRect;
            float ndcX;
            float ndcY;
            if (orthographic)
            {
                ndcX = p.x / (orthographicSize * aspect);
                ndcY = p.y / orthographicSize;
            }
            else
            {
                float f = 1f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
                float z = Math.Abs(p.z) < 1e-6f ? 1e-6f : p.z;
                ndcX = p.x * f / aspect / z;
                ndcY = p.y * f / z;
            }
            return new Vector3(pr.x + (ndcX + 1f) / 2f * pr.width, pr.y + (ndcY + 1f) / 2f * pr.height, p.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 s = WorldToScreenPoint(position);
            Rect pr = pixelRect;
            return new Vector3((s.x - pr.x) / pr.width, (s.y - pr.y) / pr.height, s.z);
        }
    }

    /// <summary>The root of a UI hierarchy.</summary>
    public sealed class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }
        public float scaleFactor { get; set; } = 1f;
    }

    /// <summary>A sound asset (no data here).</summary>
    public sealed class AudioClip : Object
    {
        public float length { get; set; }
    }

    /// <summary>Plays sounds by recording them: what was played is in Played and LastPlayed.</summary>
    public sealed class AudioSource : Behaviour
    {
        /// <summary>Every clip played by any source since the last StandIn.Reset, in order.</summary>
        public static readonly List<AudioClip> Played = new List<AudioClip>();

        public static AudioClip LastPlayed => Played.Count > 0 ? Played[Played.Count - 1] : null;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Played.Add(clip);
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip oneShotClip)
        {
            Played.Add(oneShotClip);
        }

        /// <summary>
        /// volumeScale is ignored in this stub; Unity scales the clip's volume by it.
        /// </summary>
        public void PlayOneShot(AudioClip oneShotClip, float volumeScale)
        {
            Played.Add(oneShotClip);
        }
    }

    /// <summary>A font asset (a placeholder: names only).</summary>
    public sealed class Font : Object
    {
        public Font()
        {
        }

        public Font(string name)
        {
            this.name = name;
        }

        public int fontSize { get; set; }
    }
}

// Stand-in for the Unity engine (UnityEngine): not Unity's code; plain, does only what SeltaVel.Ui calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Unity's serialisation rules as far as the stand-in needs them: which fields are serialised, how a freshly
    /// deserialised object looks (Fill) and how Instantiate copies one (CloneObject).
    /// </summary>
    internal static class Serialisation
    {
        private const int MaxDepth = 10;

        /// <summary>Instance fields, public or [SerializeField], not [NonSerialized], not readonly, of a serialisable type.</summary>
        internal static IEnumerable<FieldInfo> SerialisedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(ScriptableObject) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsLiteral || f.GetCustomAttribute<NonSerializedAttribute>() != null)
                    {
                        continue;
                    }
                    if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)
                    {
                        continue;
                    }
                    if (!IsSerialisableType(f.FieldType, 0))
                    {
                        continue;
                    }
                    yield return f;
                }
            }
        }

        internal static bool IsSerialisableType(Type type, int depth)
        {
            if (depth > 2)
            {
                return false;
            }
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal))
            {
                return true;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                return true;
            }
            if (type.IsArray)
            {
                return type.GetArrayRank() == 1 && !type.GetElementType().IsArray && IsSerialisableType(type.GetElementType(), depth + 1);
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type element = type.GetGenericArguments()[0];
                return !(element.IsGenericType && element.GetGenericTypeDefinition() == typeof(List<>)) && IsSerialisableType(element, depth + 1);
            }
            if (type.Namespace == "UnityEngine" && type.Assembly == typeof(Object).Assembly)
            {
                return type.IsValueType || type == typeof(GUIStyle) || type == typeof(RectOffset) || type == typeof(GUIStyleState)
                    || type == typeof(AnimationCurve) || type == typeof(GUIContent);
            }
            if (type.IsAbstract || type.IsInterface || typeof(Delegate).IsAssignableFrom(type))
            {
                return false;
            }
            if (type.IsGenericTypeDefinition || (type.Namespace != null && type.Namespace.StartsWith("System", StringComparison.Ordinal)))
            {
                return false;
            }
            return type.GetCustomAttribute<SerializableAttribute>(false) != null;
        }

        private static bool IsFillable(Type type)
        {
            if (type == typeof(string) || type.IsArray)
            {
                return true;
            }
            if (type.IsValueType || typeof(Object).IsAssignableFrom(type))
            {
                return false;
            }
            return true;
        }

        /// <summary>Gives every null serialised field of a fillable type a fresh value, recursively.</summary>
        internal static void Fill(object target)
        {
            FillFields(target, 0, new HashSet<Type>());
        }

        private static void FillFields(object target, int depth, HashSet<Type> path)
        {
            if (target == null || depth > MaxDepth)
            {
                return;
            }
            Type type = target.GetType();
            if (!path.Add(type))
            {
                return;
            }
            foreach (FieldInfo f in SerialisedFields(type))
            {
                Type ft = f.FieldType;
                if (!IsFillable(ft))
                {
                    continue;
                }
                object value = f.GetValue(target);
                if (value == null)
                {
                    if (path.Contains(ft))
                    {
                        continue;
                    }
                    value = NewDefault(ft);
                    if (value == null)
                    {
                        continue;
                    }
                    f.SetValue(target, value);
                }
                FillValue(value, depth + 1, path);
            }
            path.Remove(type);
        }

        private static void FillValue(object value, int depth, HashSet<Type> path)
        {
            Type t = value.GetType();
            if (t == typeof(string) || t.Namespace == "UnityEngine")
            {
                return;
            }
            if (value is IList list)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    object item = list[i];
                    if (item == null)
                    {
                        Type element = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                        if (IsFillable(element) && !path.Contains(element))
                        {
                            item = NewDefault(element);
                            if (item != null)
                            {
                                list[i] = item;
                            }
                        }
                    }
                    if (item != null && !item.GetType().IsValueType)
                    {
                        FillValue(item, depth + 1, path);
                    }
                }
                return;
            }
            FillFields(value, depth, path);
        }

        /// <summary>The value Unity's deserialiser leaves for a missing field of this type.</summary>
        internal static object NewDefault(Type type)
        {
            if (type == typeof(string))
            {
                return "";
            }
            if (type.IsArray)
            {
                return Array.CreateInstance(type.GetElementType(), 0);
            }
            if (type == typeof(GUIStyle))
            {
                return new GUIStyle();
            }
            if (type == typeof(RectOffset))
            {
                return new RectOffset();
            }
            if (type == typeof(GUIStyleState))
            {
                return new GUIStyleState();
            }
            if (type == typeof(AnimationCurve))
            {
                return new AnimationCurve();
            }
            if (type == typeof(GUIContent))
            {
                return new GUIContent();
            }
            if (type.IsAbstract || type.IsInterface)
            {
                return null;
            }
            return Construct(type);
        }

        private static object Construct(Type type)
        {
            ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            if (ctor != null)
            {
                return ctor.Invoke(null);
            }
            return RuntimeHelpers.GetUninitializedObject(type);
        }

        /// <summary>Instantiate: a new object of the same type whose serialised data is a deep copy of the original's.</summary>
        internal static Object CloneObject(Object original)
        {
            if (original is GameObject go)
            {
                return CloneGameObject(go, null);
            }
            if (original is Component component)
            {
                GameObject copy = CloneGameObject(component.gameObject, null);
                int index = component.gameObject.m_Components.IndexOf(component);
                return copy.m_Components[index];
            }
            if (original is Texture2D texture)
            {
                Texture2D t = new Texture2D(texture.width, texture.height);
                t.SetPixels(texture.GetPixels());
                t.filterMode = texture.filterMode;
                t.wrapMode = texture.wrapMode;
                return t;
            }
            Object clone = (Object)Construct(original.GetType());
            CopyFields(original, clone, new Dictionary<object, object>(ReferenceEqualityComparer.Instance), 0);
            if (clone is ScriptableObject)
            {
                Engine.RegisterObject(clone);
                Engine.CallMessage(clone, "Awake");
                Engine.CallMessage(clone, "OnEnable");
            }
            return clone;
        }

        private static GameObject CloneGameObject(GameObject original, Transform parent)
        {
            // The clone, root included, keeps the original's plain name here, unlike Unity's
            // Instantiate, which names the returned root object with "(Clone)" appended.
            GameObject copy = new GameObject(original.name);
            copy.tag = original.tag;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            if (parent != null)
            {
                copy.transform.SetParent(parent, false);
            }
            if (!original.activeSelf)
            {
                copy.SetActive(false);
            }
            for (int i = 1; i < original.m_Components.Count; i++)
            {
                Component source = original.m_Components[i];
                Component target = (Component)Construct(source.GetType());
                target.m_GameObject = copy;
                target.name = copy.name;
                CopyFields(source, target, new Dictionary<object, object>(ReferenceEqualityComparer.Instance), 0);
                copy.m_Components.Add(target);
                if (source is Behaviour sb && !sb.enabled)
                {
                    ((Behaviour)target).enabled = false;
                }
                Engine.ComponentAdded(target);
            }
            foreach (Transform child in original.transform.m_Children)
            {
                CloneGameObject(child.gameObject, copy.transform);
            }
            return copy;
        }

        private static void CopyFields(object source, object target, Dictionary<object, object> seen, int depth)
        {
            foreach (FieldInfo f in SerialisedFields(source.GetType()))
            {
                f.SetValue(target, CloneValue(f.GetValue(source), f.FieldType, seen, depth + 1));
            }
        }

        private static object CloneValue(object value, Type declared, Dictionary<object, object> seen, int depth)
        {
            if (value == null)
            {
                return IsFillable(declared) && depth <= MaxDepth ? NewDefault(declared) : null;
            }
            Type t = value.GetType();
            // A reference to any UnityEngine.Object is kept as it is, so a field that points at a
            // component or child inside the copied hierarchy still points at the original after
            // Instantiate; Unity instead remaps such references to the matching objects in the
            // copy.
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal) || value is Object)
            {
                return value;
            }
            if (t.IsValueType)
            {
                if (t.Namespace == "UnityEngine")
                {
                    return value;
                }
                object boxed = value;
                CopyFields(value, boxed, seen, depth);
                return boxed;
            }
            if (seen.TryGetValue(value, out object already))
            {
                return already;
            }
            if (value is GUIStyle style)
            {
                GUIStyle copy = new GUIStyle(style);
                seen[value] = copy;
                return copy;
            }
            if (value is RectOffset offset)
            {
                return offset.Copy();
            }
            if (value is GUIStyleState state)
            {
                return state.Copy();
            }
            if (value is AnimationCurve curve)
            {
                return curve.Copy();
            }
            if (value is GUIContent content)
            {
                return new GUIContent(content);
            }
            if (depth > MaxDepth)
            {
                return null;
            }
            if (t.IsArray)
            {
                Array array = (Array)value;
                Type element = t.GetElementType();
                Array copy = Array.CreateInstance(element, array.Length);
                seen[value] = copy;
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CloneValue(array.GetValue(i), element, seen, depth + 1), i);
                }
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)value;
                Type element = t.GetGenericArguments()[0];
                IList copy = (IList)Activator.CreateInstance(t);
                seen[value] = copy;
                foreach (object item in list)
                {
                    copy.Add(CloneValue(item, element, seen, depth + 1));
                }
                return copy;
            }
            if (!IsSerialisableType(t, 0))
            {
                return value;
            }
            object clone = Construct(t);
            seen[value] = clone;
            CopyFields(value, clone, seen, depth);
            return clone;
        }
    }
}

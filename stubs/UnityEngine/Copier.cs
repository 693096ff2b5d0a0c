// Stand-in for the engine's Instantiate: copies a GameObject with its children and components,
// copying serialized fields and pointing references inside the copy at the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Copier
    {
        private static readonly Dictionary<Type, List<FieldInfo>> fields = new Dictionary<Type, List<FieldInfo>>();

        /// <summary>The fields the engine serializes: public or [SerializeField], not static, not [NonSerialized].</summary>
        internal static List<FieldInfo> SerializedFields(Type type)
        {
            if (fields.TryGetValue(type, out List<FieldInfo> list))
            {
                return list;
            }
            list = new List<FieldInfo>();
            for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsDefined(typeof(NonSerializedAttribute), false) && !f.IsInitOnly)
                    {
                        list.Add(f);
                    }
                }
            }
            fields[type] = list;
            return list;
        }

        internal static Object Copy(Object original, Transform parent)
        {
            if (original is GameObject go)
            {
                return CopyTree(go, parent);
            }
            if (original is Component c)
            {
                GameObject copy = CopyTree(c.gameObject, parent, c, out Component mapped);
                return mapped;
            }
            Object clone = (Object)Activator.CreateInstance(original.GetType(), true);
            CopyFields(original, clone, new Dictionary<object, object>());
            clone.name = original.name + "(Clone)";
            return clone;
        }

        private static GameObject CopyTree(GameObject original, Transform parent)
        {
            return CopyTree(original, parent, null, out Component unused);
        }

        private static GameObject CopyTree(GameObject original, Transform parent, Component wanted, out Component mapped)
        {
            Dictionary<object, object> map = new Dictionary<object, object>();
            GameObject copy = Build(original, map);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>>(map))
            {
                if (pair.Key is Component from && !(from is Transform))
                {
                    CopyFields(from, pair.Value, map);
                }
            }
            copy.transform.SetParent(parent, false);
            mapped = wanted != null ? (Component)map[wanted] : null;
            Engine.RefreshTree(copy);
            return copy;
        }

        /// <summary>Makes the objects and components of the copy, inactive until it is placed.</summary>
        private static GameObject Build(GameObject original, Dictionary<object, object> map)
        {
            GameObject copy = new GameObject(original.name, false);
            copy.isPlaceholder = original.isPlaceholder;
            copy.layer = original.layer;
            copy.tag = original.tag;
            map[original] = copy;
            RectTransform from = (RectTransform)original.transform;
            RectTransform to = (RectTransform)copy.transform;
            map[from] = to;
            to.anchorMin = from.anchorMin;
            to.anchorMax = from.anchorMax;
            to.pivot = from.pivot;
            to.sizeDelta = from.sizeDelta;
            to.anchoredPosition = from.anchoredPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            foreach (Component c in original.components)
            {
                if (!(c is Transform) && !c.destroyed)
                {
                    Component made = copy.CreateComponent(c.GetType());
                    if (c is Behaviour b)
                    {
                        ((Behaviour)made).SetEnabledQuietly(b.enabled);
                    }
                    map[c] = made;
                }
            }
            foreach (Transform child in original.transform.children)
            {
                GameObject childCopy = Build(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform, false);
            }
            copy.activeSelfValue = original.activeSelfValue;
            return copy;
        }

        private static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType()))
            {
                f.SetValue(to, CopyValue(f.GetValue(from), map));
            }
        }

        private static object CopyValue(object value, Dictionary<object, object> map)
        {
            if (value == null || value is string || value.GetType().IsValueType)
            {
                return value;
            }
            if (value is Object obj)
            {
                return map.TryGetValue(obj, out object inside) ? inside : obj;
            }
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), map), i);
                }
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                IList copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    copy.Add(CopyValue(item, map));
                }
                return copy;
            }
            if (value.GetType().IsDefined(typeof(SerializableAttribute), false) && value.GetType().GetConstructor(Type.EmptyTypes) != null)
            {
                object copy = Activator.CreateInstance(value.GetType());
                CopyFields(value, copy, map);
                return copy;
            }
            return value;
        }
    }
}

// Stand-in for the Unity engine's object model (UnityEngine.Object): names, Unity's null for
// destroyed objects, Instantiate and Destroy. Not the engine: only what the game's code calls.
using System;

namespace UnityEngine
{
    public class Object
    {
        private string objectName;
        internal bool destroyed;

        public virtual string name
        {
            get { return this.objectName ?? string.Empty; }
            set { this.objectName = value; }
        }

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a;
            bool bNull = !b;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && !this;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            return this.name;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Copier.Copy(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Copier.Copy(original, parent);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            // This stub ignores worldPositionStays, whereas in Unity it chooses whether the copy
            // keeps its world position or takes the original's local position under the new
            // parent.
            return (T)Copier.Copy(original, parent);
        }

        public static Object Instantiate(Object original)
        {
            return Copier.Copy(original, null);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Copier.Copy(original, null);
            Transform t = copy is GameObject g ? g.transform : (copy as Component)?.transform;
            if (t != null)
            {
                t.position = position;
                t.rotation = rotation;
            }
            return copy;
        }

        /// <summary>Destroys the object at the end of the current frame.</summary>
        public static void Destroy(Object obj)
        {
            Engine.ScheduleDestroy(obj);
        }

        public static void Destroy(Object obj, float delay)
        {
            Engine.ScheduleDestroy(obj, delay);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            if (go != null)
            {
                // This stub marks the root of the object's hierarchy, whereas Unity applies
                // DontDestroyOnLoad only to root objects and warns when it is given a child.
                go.transform.root.gameObject.keepOnLoad = true;
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Component c in Engine.Components)
            {
                if (type.IsInstanceOfType(c) && c && c.gameObject.activeInHierarchy)
                {
                    return c;
                }
            }
            return null;
        }
    }
}

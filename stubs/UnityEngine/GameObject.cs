// Stand-in for UnityEngine.GameObject: a named object holding a transform and components, active
// or not. Adding a component to an active object sends it Awake and OnEnable, as the engine does.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool keepOnLoad;
        // Made by the stand-in for a scene reference the engine would have loaded: asked for a
        // component it lacks, it gains a blank one.
        internal bool isPlaceholder;
        /// <summary>
        /// Every object here gets a RectTransform when it is built, whereas Unity gives ordinary
        /// objects a plain Transform and a RectTransform only to UI objects.
        /// </summary>
        private readonly RectTransform rectTransform;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (Type type in components)
            {
                this.AddComponent(type);
            }
        }

        internal GameObject(string name, bool active)
        {
            this.name = name;
            this.activeSelfValue = active;
            this.rectTransform = new RectTransform();
            this.rectTransform.Attach(this);
            this.components.Add(this.rectTransform);
            Engine.Register(this.rectTransform);
            Engine.Roots.Add(this);
        }

        public Transform transform
        {
            get { return this.rectTransform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public int layer { get; set; }

        public string tag { get; set; } = "Untagged";

        public bool activeSelf
        {
            get { return this.activeSelfValue; }
        }

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = this.rectTransform; t != null; t = t.parent)
                {
                    if (!t.gameObject.activeSelfValue)
                    {
                        return false;
                    }
                }
                return !this.destroyed;
            }
        }

        public void SetActive(bool value)
        {
            if (this.activeSelfValue != value)
            {
                this.activeSelfValue = value;
                Engine.RefreshTree(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)this.AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                return this.rectTransform;
            }
            Component component = this.CreateComponent(type);
            Engine.RefreshComponent(component);
            return component;
        }

        /// <summary>Adds a component without sending it any message (used while copying).</summary>
        internal Component CreateComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type, true);
            component.Attach(this);
            this.components.Add(component);
            Engine.Register(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)this.GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in this.components)
            {
                if (type.IsInstanceOfType(c) && !c.destroyed)
                {
                    return c;
                }
            }
            if (this.isPlaceholder && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
            {
                return this.AddComponent(type);
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in this.components)
            {
                if (c is T t && !c.destroyed)
                {
                    found.Add(t);
                }
            }
            return found.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            T[] all = this.GetComponentsInChildren<T>(includeInactive);
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        private static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            found.AddRange(go.GetComponents<T>());
            foreach (Transform child in go.transform.children)
            {
                Collect(child.gameObject, includeInactive, found);
            }
        }

        /// <summary>
        /// This stub searches inactive parents too, whereas Unity's GetComponentInParent with no
        /// includeInactive argument returns only components on active objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = this.transform; t != null; t = t.parent)
            {
                T[] found = t.gameObject.GetComponents<T>();
                if (found.Length > 0)
                {
                    return found[0];
                }
            }
            return default(T);
        }
    }
}

// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: parts of a GameObject, the
// engine's messages and coroutines. Not the engine: only what the game's code calls.
using System;
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        private GameObject owner;
        internal bool awoken;
        internal bool filled;
        internal bool started;
        internal bool enableNotified;

        internal void Attach(GameObject gameObject)
        {
            this.owner = gameObject;
        }

        public GameObject gameObject
        {
            get { return this.owner; }
        }

        public Transform transform
        {
            get { return this.owner.transform; }
        }

        public override string name
        {
            get { return this.owner.name; }
            set { this.owner.name = value; }
        }

        public string tag
        {
            get { return this.owner.tag; }
            set { this.owner.tag = value; }
        }

        public T GetComponent<T>()
        {
            return this.owner.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return this.owner.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return this.owner.GetComponents<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            return this.owner.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return this.owner.GetComponentsInChildren<T>(includeInactive);
        }

        public T GetComponentInParent<T>()
        {
            return this.owner.GetComponentInParent<T>();
        }
    }

    public class Behaviour : Component
    {
        private bool enabledValue = true;

        public bool enabled
        {
            get { return this.enabledValue; }
            set
            {
                if (this.enabledValue != value)
                {
                    this.enabledValue = value;
                    Engine.RefreshComponent(this);
                }
            }
        }

        internal void SetEnabledQuietly(bool value)
        {
            this.enabledValue = value;
        }

        public bool isActiveAndEnabled
        {
            get { return this.enabledValue && this.gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!this.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + this.name + "' is inactive!");
                return null;
            }
            return Engine.StartCoroutine(this, routine);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Engine.StopCoroutines(this, routine, null);
        }

        public void StopCoroutine(Coroutine routine)
        {
            Engine.StopCoroutines(this, null, routine);
        }

        public void StopAllCoroutines()
        {
            Engine.StopCoroutines(this, null, null);
        }
    }
}

/*
 * Keeps a pool of T components on one host GameObject and hands them out by enabling them instead
 * of creating and destroying them. Grow adds disabled components to Available, Acquire moves the
 * last available one to InUse and enables it, and Release disables it and moves it back.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Collections
{
    /// <summary>
    /// Behaviour를 상속하는 스크립트 전용 오브젝트 풀.
    /// 객체를 여러번 생성하고 없애기보다는 꺼졌다 켜졌다를 반복하는데 유용합니다.
    /// </summary>
    public sealed class ComponentPool<T> where T : Behaviour
    {
        public readonly GameObject Host;
        public readonly List<T> InUse;
        public readonly List<T> Available;
        public readonly bool Expandable;

        public ComponentPool(GameObject gameObject, int capacity, bool recycleable)
        {
            this.Host = gameObject;
            this.InUse = new List<T>(capacity);
            this.Available = new List<T>(capacity);
            this.Expandable = recycleable;
            Grow(capacity);
        }

        public void Grow(int capacity)
        {
            for (int i = 0; i < capacity; ++i)
            {
                T behaviour = this.Host.AddComponent<T>();
                behaviour.enabled = false;
                this.Available.Add(behaviour);
            }
        }

        /// <summary>
        /// 풀에서 객체를 가져옵니다.
        /// </summary>
        public T Acquire()
        {
            if (this.Available.Count == 0)
            {
                if (this.Expandable)
                {
                    // An empty expandable pool grows by as many components as are in use, about
                    // doubling it: with 4 in use, 4 are added; with none in use, 1 is added so the
                    // pool is never grown by zero.
                    Grow(this.InUse.Count > 0 ? this.InUse.Count : 1);
                }
                else
                {
                    Debug.LogError(StringTables.StringTable.GetString232());
                    return null;
                }
            }

            // Taking the last element means RemoveAt shifts nothing in the list.
            int lastIndex = this.Available.Count - 1;
            T free = this.Available[lastIndex];
            this.Available.RemoveAt(lastIndex);
            this.InUse.Add(free);
            free.enabled = true;
            return free;
        }

        /// <summary>
        /// 풀로 객체를 반환합니다.
        /// </summary>
        public void Release(T behaviour)
        {
            // Remove returns false for a component that is not in use here or was already
            // released, so the same component is never added to Available twice.
            if (this.InUse.Remove(behaviour))
            {
                behaviour.enabled = false;
                this.Available.Add(behaviour);
            }
            else
            {
                Debug.LogError(StringTables.StringTable.GetString233(), behaviour);
            }
        }
    }
}

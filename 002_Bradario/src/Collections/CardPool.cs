using System.Collections.Generic;
using UnityEngine;

namespace Collections
{
    /// <summary>
    /// A pool of copies of one prefab under a parent. A copy in use is active; a recycled copy is
    /// inactive until it is used again.
    /// </summary>
    public sealed class CardPool
    {
        private readonly Transform parent;
        private readonly GameObject prefab;
        private readonly Stack<GameObject> available;

        private CardPool(Transform parent, GameObject prefab, int capacity)
        {
            this.parent = parent;
            this.prefab = prefab;
            this.available = new Stack<GameObject>(capacity);
        }

        /// <summary>
        /// Makes the first capacity copies at once; the pool grows by one when it runs out.
        /// </summary>
        public static CardPool Create(Transform parent, GameObject prefab, int capacity)
        {
            CardPool pool = new CardPool(parent, prefab, capacity);
            for (int i = 0; i < capacity; i++)
            {
                pool.Recycle(pool.Make());
            }
            return pool;
        }

        private GameObject Make()
        {
            GameObject copy = Object.Instantiate(this.prefab);
            copy.transform.SetParent(this.parent, false);
            return copy;
        }

        public GameObject Use()
        {
            GameObject copy = this.available.Count > 0 ? this.available.Pop() : this.Make();
            copy.SetActive(true);
            return copy;
        }

        public void Recycle(GameObject copy)
        {
            copy.SetActive(false);
            this.available.Push(copy);
        }
    }
}

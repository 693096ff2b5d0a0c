using UnityEngine;

namespace Collections
{
    public static class EffectUtility
    {
        /// <summary>
        /// Destroys every child of the transform.
        /// </summary>
        public static void DestroyChildren(Transform parent)
        {
            foreach (Transform child in parent)
            {
                Object.Destroy(child.gameObject);
            }
        }

        /// <summary>
        /// The sprite's pivot as a share of its size, from (0, 0) to (1, 1); the center for a
        /// sprite with no size.
        /// </summary>
        public static Vector2 GetPivot(Sprite sprite)
        {
            Rect rect = sprite.rect;
            return rect.width > 0f && rect.height > 0f ? new Vector2(sprite.pivot.x / rect.width, sprite.pivot.y / rect.height) : new Vector2(0.5f, 0.5f);
        }

        /// <summary>
        /// Deactivates every child of the transform.
        /// </summary>
        public static void HideChildren(Transform parent)
        {
            foreach (Transform child in parent)
            {
                child.gameObject.SetActive(false);
            }
        }
    }
}

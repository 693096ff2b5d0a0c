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

        /// <summary>
        /// Places the copy where the original is: same position, rotation and scale.
        /// </summary>
        public static void CopyTransform(Transform copy, Transform original)
        {
            copy.localPosition = original.localPosition;
            copy.localRotation = original.localRotation;
            copy.localScale = original.localScale;
        }

        /// <summary>
        /// Tints the particles, and with children set, those of the particle systems under it too.
        /// </summary>
        public static void SetColor(ParticleSystem particle, Color color, bool children)
        {
            particle.startColor = color;
            if (children)
            {
                foreach (ParticleSystem child in particle.GetComponentsInChildren<ParticleSystem>())
                {
                    child.startColor = color;
                }
            }
        }

        /// <summary>
        /// Makes a faded group fully visible again.
        /// </summary>
        public static void ResetFadeGroup(CanvasGroup group)
        {
            group.alpha = 1f;
        }

        /// <summary>
        /// Rounds a position to whole pixels, so texts stay sharp while they move.
        /// </summary>
        public static Vector2 Snap(Vector2 position)
        {
            return new Vector2(Mathf.Round(position.x), Mathf.Round(position.y));
        }

        /// <summary>
        /// Flashes the group: it fades in again over 0.3 s.
        /// </summary>
        public static void Flash(CanvasGroup group)
        {
            group.GetComponent<MonoBehaviour>().StartCoroutine(FlashCoroutine(group));
        }

        private static System.Collections.IEnumerator FlashCoroutine(CanvasGroup group)
        {
            Timer timer = new Timer(0.3f);
            while (timer.IsRunning())
            {
                group.alpha = timer.GetProgress();
                yield return null;
            }
            group.alpha = 1f;
        }
    }
}

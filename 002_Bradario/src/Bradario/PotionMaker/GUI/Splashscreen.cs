/*
 * Drives a splash screen. Until the first tap, Update pulses the tap-to-start graphic's alpha. The
 * first pointer-down starts a one-second coroutine that grows the frame and fades the CanvasGroup,
 * then destroys the object. A second tap during that animation stops it and destroys the object at
 * once. On destroy the foreground texture reference is dropped before Resources.UnloadUnusedAssets
 * runs, so the texture can be freed.
 */
using System.Collections;
using Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    public sealed class Splashscreen : MonoBehaviour, IPointerDownHandler
    {
        public RectTransform frameTransform;
        public Graphic tapToStart;
        public Graphic subtitle;
        public RawImage foreground;

        private float elapsed;
        private IEnumerator shrinkingCoroutine;

        [Lifecycle]
        private void OnDestroy()
        {
            foreground.texture = null;
            Resources.UnloadUnusedAssets();
        }

        [Lifecycle]
        private void Update()
        {
            // Once shrinking starts, the pulse stops and the CanvasGroup fade takes over.
            if (this.shrinkingCoroutine != null) { return; }

            this.elapsed += Time.deltaTime;
            var color = this.tapToStart.color;
            // The 5f factor makes the pulse run faster than elapsed seconds alone would.
            var alpha = Easing.Sin(this.elapsed * 5f);
            this.tapToStart.color = new Color(color.r, color.g, color.b, alpha);
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (this.shrinkingCoroutine == null)
            {
                this.shrinkingCoroutine = this.ShrinkingCoroutine();
                StartCoroutine(this.shrinkingCoroutine);
            }
            else
            {
                StopCoroutine(this.shrinkingCoroutine);
                Destroy(gameObject);
            }
        }

        private IEnumerator ShrinkingCoroutine()
        {
            var frameRectTransform = this.frameTransform;
            var canvasGroup = GetComponent<CanvasGroup>();
            var fullScale = frameRectTransform.localScale.x;
            // Scale runs from the current x scale to 1.8 times it, for example 1.0 to 1.8, eased
            // by smoothstep. Alpha falls linearly as progress goes from 0 to 1.
            var targetScale = fullScale * 1.8f;
            const float seconds = 1f;
            var timer = new Timer(seconds);

            while (timer.IsRunning())
            {
                var scale = Easing.Lerp(fullScale, targetScale, Easing.SmoothStep(timer.GetProgress()));
                frameRectTransform.localScale = new Vector3(scale, scale, 1f);
                canvasGroup.alpha = 1f - timer.GetProgress();
                yield return null;
            }

            Destroy(gameObject);
        }
    }
}

/*
 * Plays a pooled particle effect at each new touch, in the parent canvas's local space, and
 * returns finished effects to the pool. Update retires effects by checking only the oldest one in
 * the playing queue, then starts effects for touches that began this frame. Emit also counts taps
 * in a row at the same spot, and once the count passes a limit it moves macroBlockerTransform onto
 * that spot.
 */
namespace Bradario.PotionMaker
{
    using System.Collections.Generic;

    using Jallelix;

    using UnityEngine;

    using Collections;

    public sealed class EmitOnClick : MonoBehaviour
    {
        public GameObject prefab;
        public Transform macroBlockerTransform;

        Canvas canvas;
        Camera worldCamera;
        Transform canvasTransform;
        CardPool pool;
        Queue<ParticleSystem> playing;

        Vector2 lastPosition;
        int repeatCount;

        [Lifecycle]
        void Awake()
        {
            canvas = GetComponentInParent<Canvas>();
            // Awake needs a parent Canvas that has a world camera, because Emit converts screen
            // points through that camera.
            worldCamera = canvas.worldCamera;
            canvasTransform = canvas.transform;
            pool = CardPool.Create(transform, prefab, 2);
            playing = new Queue<ParticleSystem>();
        }

        [Lifecycle]
        void Update()
        {
            if (playing.Count > 0)
            {
                // Only the head of the queue is checked, so at most one effect is recycled per
                // frame. A finished effect behind one that is still playing waits its turn.
                ParticleSystem particle = playing.Peek();
                if (particle.isPlaying == false)
                {
                    pool.Recycle(particle.gameObject);
                    playing.Dequeue();
                }
            }

            if (Input.touchCount > 0)
            {
                foreach (Touch touch in Input.touches)
                {
                    if (touch.phase == TouchPhase.Began)
                    {
                        Emit(touch.position);
                    }
                }
            }
        }

        void Emit(Vector2 screenPosition)
        {
            Vector3 p = worldCamera.ScreenToWorldPoint(screenPosition);
            // Converts the screen point to world space and then into the canvas's local space. The
            // z value is dropped when the clone is placed.
            p = canvasTransform.worldToLocalMatrix.MultiplyPoint(p);

            GameObject clone = pool.Use();
            clone.transform.localPosition = new Vector3(p.x, p.y, 0f);

            ParticleSystem particle = clone.GetComponent<ParticleSystem>();
            particle.Play();
            playing.Enqueue(particle);

            Vector2 tapPosition = new Vector2(p.x, p.y);
            // The first tap at a new spot resets the count to 0, and each later tap there adds
            // one. The 22nd tap in a row is the first to pass 20 and move the blocker, and every
            // tap after it does too. lastPosition starts at (0, 0), so a first tap at that point
            // already counts as a repeat.
            if (Mathf.Approximately(tapPosition.x, lastPosition.x) && Mathf.Approximately(tapPosition.y, lastPosition.y))
            {
                repeatCount++;
                if (repeatCount > 20 && macroBlockerTransform != null)
                {
                    macroBlockerTransform.localPosition = tapPosition;
                }
            }
            else
            {
                lastPosition = tapPosition;
                repeatCount = 0;
            }
        }
    }
}

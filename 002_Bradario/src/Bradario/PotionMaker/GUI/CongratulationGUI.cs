/*
 * Plays a congratulation effect: the title and a sunlight graphic scale in, then the sunlight
 * keeps pulsing and rotating. With autoplay set, the object stays active from Awake and plays on
 * each enable. Otherwise Awake hides it, and Play activates it and starts the effect. OnDisable
 * stops the runner, which ends the endless loop.
 */
using UnityEngine;
using System.Collections;
using Collections;

namespace Bradario.PotionMaker.GUI
{
    public sealed class CongratulationGUI : MonoBehaviour
    {
        public Transform congratulationTitleTransform;
        public Transform sunlightTransform;
        public bool autoplay;

        GameObject rootObject;
        CoroutineRunner runner;

        [Lifecycle]
        void Awake()
        {
            this.runner = new CoroutineRunner(this);
            this.rootObject = base.gameObject;
            this.rootObject.SetActive(this.autoplay);
        }

        [Lifecycle]
        void OnEnable()
        {
            if (this.autoplay)
                this.Play();
        }

        [Lifecycle]
        void OnDisable()
        {
            this.runner.Stop();
        }

        public void Play()
        {
            this.rootObject.SetActive(true);
            this.runner.Start(this.CongratulateCo());
        }

        IEnumerator CongratulateCo()
        {
            // Both start at zero scale, so nothing shows during the 0.1 second pause before the
            // grow phase.
            this.congratulationTitleTransform.localScale = Vector3.zero;
            this.sunlightTransform.localScale = Vector3.zero;
            yield return new WaitForSeconds(0.1f);

            var maxSunLightScale = 2.0f;
            var titleLerp = new Timer(0.3f);

            while (titleLerp.IsRunning())
            {
                var titleScale = Easing.Lerp(0.0f, 1.0f, Easing.InOut5(titleLerp.GetProgress()));
                var sunlightScale = Easing.Lerp(0.0f, maxSunLightScale, Easing.Out(titleLerp.GetProgress(), 3.0f));

                this.congratulationTitleTransform.localScale = new Vector3(titleScale, titleScale, titleScale);
                this.sunlightTransform.localScale = new Vector3(sunlightScale, sunlightScale, sunlightScale);
                this.RotateSunlights();
                yield return null;
            }

            this.congratulationTitleTransform.localScale = Vector3.one;
            this.sunlightTransform.localScale = new Vector3(maxSunLightScale, maxSunLightScale, maxSunLightScale);

            while (true)
            {
                // The pulse follows Time.time, not the start of Play, and repeats every 5 seconds.
                // From 0 to 0.5 the sunlight grows from 2 to 2.5, from 0.5 to 1.0 it shrinks back,
                // and for the other 4 seconds it holds at 2. For example, a Time.time of 10.3
                // gives t of 0.3, which normalises to 0.6.
                var t = Time.time % 5.0f;
                var pulseHalfCycle = 0.5f;
                var currentScale = maxSunLightScale;

                if (t <= pulseHalfCycle)
                {
                    t /= pulseHalfCycle;
                    currentScale = Easing.Lerp(maxSunLightScale, maxSunLightScale * 1.25f, Easing.In2(t));
                }
                else if (t <= pulseHalfCycle * 2.0f)
                {
                    t = (t - pulseHalfCycle) / pulseHalfCycle;
                    currentScale = Easing.Lerp(maxSunLightScale * 1.25f, maxSunLightScale, Easing.Out2(t));
                }

                this.sunlightTransform.localScale = new Vector3(currentScale, currentScale, currentScale);
                this.RotateSunlights();
                yield return null;
            }
        }

        void RotateSunlights()
        {
			// The angle is also tied to Time.time, so the spin stays continuous across both phases
			// at 75 degrees a second, one turn every 4.8 seconds.
			var angle = 75.0f * Time.time;
			this.sunlightTransform.localRotation = Quaternion.Euler(0, 0, -angle);
		}
    }
}

/*
 * Runs a clickable figure that flies up the screen on a repeating schedule. When CanStart holds,
 * Start keeps the component active with the flying root hidden and schedules a launch.
 * ScheduleLaunch waits until 60 seconds after the time stored in PlayerPrefs. Launch then places
 * the root at a random bottom position and starts the motion and wing coroutines. The motion eases
 * the root to a random top position over 4.5 seconds. A click costs one life, and at zero it plays
 * the death effect. Either way CloseToInactive stores the current time and schedules the next
 * launch. Each activity has its own CoroutineRunner so it can be stopped on its own.
 */
using Galvovia;
using System;
using System.Collections;
using System.Collections.Generic;
using Bindings;
using Callbacks;
using Collections;
using StringTables;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Bradario.PotionMaker.GUI
{
    public sealed class RocketNyanGUI : MonoBehaviour, IPointerClickHandler
    {
        public GameObject rootObject;
        public CanvasGroup canvasGroup;
        public ParticleSystem deathFx;
        public GameObject basic;
        public Transform basicWingTransform;
        public AudioSource launchAudioSource;
        public AudioClip deathAudioClip;

        /// <summary>
        /// One click is enough to bring life to zero.
        /// </summary>
        private static readonly int initialLife = 1;
        private RectTransform rootRectTransform;
        /// <summary>
        /// Zero means no flight is running, and OnClick ignores clicks in that state.
        /// </summary>
        private int life = 0;
        private CoroutineRunner scheduleTasks;
        private CoroutineRunner motionTasks;
        private CoroutineRunner blinkTasks;
        private CoroutineRunner wingTasks;

        private bool CanStart
        {
            get
            {
                var player = SessionManager.Instance().State();
                return (player.AreMissionsPaused || player.IsUniformDraw) && false;
            }
        }

        // Messages
        [Lifecycle]
        private void Awake()
        {
            this.rootRectTransform = this.GetComponent<RectTransform>();
            this.scheduleTasks = new CoroutineRunner(this);
            this.motionTasks = new CoroutineRunner(this);
            this.blinkTasks = new CoroutineRunner(this);
            this.wingTasks = new CoroutineRunner(this);
        }

        [Lifecycle]
        private void Start()
        {
            if (this.CanStart == true)
            {
                this.gameObject.SetActive(true);
                this.rootObject.SetActive(false);
                this.ScheduleLaunch();
            }
            else
            {
                this.gameObject.SetActive(false);
            }
        }

        private void Launch()
        {
            // Checked again because the conditions may change during the scheduled delay.
            if (this.CanStart == false)
            {
                return;
            }

            this.life = initialLife;
            this.basic.SetActive(true);
            this.rootObject.SetActive(true);
            this.canvasGroup.alpha = 1.0f;
            // The start x is random within -170..170, with y fixed below the visible area at -475.
            this.rootRectTransform.anchoredPosition = new Vector2(UnityEngine.Random.Range(-170.0f, 170.0f), -475.0f);
            this.motionTasks.Start(this.WaitForRocketMotion());
            this.wingTasks.Start(this.WingAction());
            
            if (Settings.IsSfxEnabled() == true)
            {
                this.launchAudioSource.Play();
            }
        }

        private void CloseToInactive()
        {
            this.launchAudioSource.Stop();
            this.rootObject.SetActive(false);
            this.motionTasks.Stop();
            this.wingTasks.Stop();
            // Storing the close time in PlayerPrefs makes the next 60-second wait count from this
            // moment, even across sessions. Save flushes it to disk.
            PlayerPrefsDate.SetDate(StringTable.GetCachedString586(), System.DateTime.Now);
            PlayerPrefs.Save();

            if (this.CanStart == true)
            {
                this.ScheduleLaunch();
            }
        }

        private void ScheduleLaunch()
        {
            var now = System.DateTime.Now;
            // With no stored date, the default is now, which gives a 60-second wait. For example,
            // a close 20 s ago gives a delay of 40 s. A close 90 s ago gives -30 s, which falls
            // through to a random 5 to 8 s.
            var scheduledTime = PlayerPrefsDate.GetDateOrDefault(StringTable.GetCachedString586(), System.DateTime.Now) + System.TimeSpan.FromSeconds(60.0);
            var delay = (float)(scheduledTime - now).TotalSeconds;

            if (delay < 0.0)
            {
                delay = UnityEngine.Random.Range(5.0f, 8.0f);
            }

            this.scheduleTasks.Start(this.LaunchAfter(delay));
        }

        // Coroutines
        private IEnumerator LaunchAfter(float seconds)
        {
            yield return new WaitForSeconds(seconds);
            this.Launch();
        }

        private IEnumerator WaitForRocketMotion()
        {
            // The timer's progress drives the easing over 4.5 seconds.
            var basicTimer = new Timer(4.5f);
            var startPosition = this.rootRectTransform.anchoredPosition;
            var destinationPosition = new Vector2(UnityEngine.Random.Range(-170.0f, 170.0f), 800.0f);
            var direction = (destinationPosition - startPosition).normalized;

            // Acos of the dot with up gives the unsigned angle between up and the flight
            // direction, for example 0 for straight up. Moving left keeps normal scale with a
            // positive angle. Moving right mirrors x and negates the angle, so the figure faces
            // its direction of travel.
            if (startPosition.x > destinationPosition.x)
            {
                this.rootRectTransform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
                this.rootRectTransform.localRotation = Quaternion.Euler(0.0f, 0.0f, Mathf.Acos(Vector2.Dot(Vector2.up, direction)) * Mathf.Rad2Deg);
            }
            else
            {
                this.rootRectTransform.localScale = new Vector3(-1.0f, 1.0f, 1.0f);
                this.rootRectTransform.localRotation = Quaternion.Euler(0.0f, 0.0f, -Mathf.Acos(Vector2.Dot(Vector2.up, direction)) * Mathf.Rad2Deg);
            }

            while (basicTimer.IsRunning())
            {
                // InOutQuart starts and ends slowly, so the fastest movement is mid-flight.
                this.rootRectTransform.anchoredPosition = Vector2.Lerp(startPosition, destinationPosition, Easing.InOutQuart(basicTimer.GetProgress()));
                yield return null;
            }

            // Snaps to the exact destination, since the last eased frame may stop short of it.
            this.rootRectTransform.anchoredPosition = destinationPosition;
            yield return null;

            // Reaching the top counts as escaping. It closes and reschedules just as a kill does.
            this.CloseToInactive();
        }

        private IEnumerator BlinkBasic()
        {
            this.basic.SetActive(false);
            yield return new WaitForSeconds(0.2f);

            // If the click that started this blink killed the figure, it stays hidden.
            if (life > 0)
            {
                this.basic.SetActive(true);
            }
        }

        private IEnumerator WingAction()
        {
            while (true)
            {
                // Swings the wing ±5 degrees along a fast sine of the game time.
                var amount = Mathf.Sin(Time.time * 50.0f) * 5.0f;
                var rotation = Quaternion.Euler(0.0f, 0.0f, amount);
                this.basicWingTransform.localRotation = rotation;
                yield return null;
            }
        }
        
        public void OnPointerClick(PointerEventData eventData)
        {
            this.OnClick();
        }

        // Private Methods
        private void OnClick()
        {
            if (this.life == 0)
            {
                return;
            }

            // The blink starts before life is decremented. BlinkBasic reads life only after 0.2 s,
            // so a killing click leaves the figure hidden.
            this.blinkTasks.Start(this.BlinkBasic());
            --this.life;

            if (this.life == 0)
            {
                this.deathFx.gameObject.SetActive(true);
                // Stop before Play restarts the effect from its beginning, even if an earlier run
                // is still playing.
                this.deathFx.Stop();
                this.deathFx.Play();
                Sound2D.Play(deathAudioClip);
                this.CloseToInactive();
            }
        }
    }
}

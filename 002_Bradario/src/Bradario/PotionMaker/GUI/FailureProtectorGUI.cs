using System;
using System.Collections;
using UnityEngine;
using App.Engine.Model;
using Bindings;
using Collections;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// 실패 방지 GUI 동작입니다.
    /// </summary>
    public sealed class FailureProtectorGUI : ProjectileCounter
    {
        /// <summary>
        /// shield 객체.
        /// </summary>
        public GameObject shieldObject;

        /// <summary>
        /// shield 객체의 Transform.
        /// </summary>
        private Transform shieldTransform;

        /// <summary>
        /// shield 객체의 CanvasGroup.
        /// </summary>
        private CanvasGroup shieldGroup;

        /// <summary>
        /// 애니메이션 실행기.
        /// </summary>
        private CoroutineRunner animationRunner;

        /// <summary>
        /// 실패 방지 횟수 카운터를 반환합니다.
        /// </summary>
        protected override Counter GetCounter
        {
            // Each Consumed event on this counter starts the shield animation through
            // OnShieldUsed.
            get { return SessionManager.Instance().State().FailureProtector; }
        }

        /// <summary>
        /// 인스펙터에서 GUI를 초기화합니다. (한 번만 호출됨)
        /// </summary>
        [Lifecycle]
        protected override void Awake()
        {
            base.Awake();

            // 초기화
            shieldTransform = shieldObject.transform;
            // shieldObject needs a CanvasGroup, because Animate drives its alpha.
            shieldGroup = shieldObject.GetComponent<CanvasGroup>();
            GetCounter.AddDecrementedHandler(OnShieldUsed);
            animationRunner = new CoroutineRunner(this);
        }

        /// <summary>
        /// 인스펙터에서 컴포넌트가 활성화됩니다.
        /// </summary>
        [Lifecycle]
        private void OnEnable()
        {
            // The shield is hidden on both enable and disable, so a run that was cut short does
            // not leave it on screen.
            shieldObject.SetActive(false);
        }

        /// <summary>
        /// 인스펙터에서 컴포넌트가 비활성화됩니다.
        /// </summary>
        [Lifecycle]
        private void OnDisable()
        {
            shieldObject.SetActive(false);
        }

        [Lifecycle]
        protected override void OnDestroy()
        {
            base.OnDestroy();
            GetCounter.RemoveDecrementedHandler(OnShieldUsed);
        }

        /// <summary>
        /// 게임에 방어권을 사용했을 때 실행합니다.
        /// </summary>
        private void OnShieldUsed(object sender, EventArgs e)
        {
            ShowShield();
        }

        /// <summary>
        /// GUI를 표시합니다.
        /// </summary>
        public void ShowShield()
        {
            shieldObject.SetActive(true);
            animationRunner.Start(Animate());
        }

        /// <summary>
        /// GUI 표시를 애니메이션합니다.
        /// </summary>
        private IEnumerator Animate()
        {
            // The run lasts about 0.9 s: 0.2 s hidden, 0.5 s fully shown, then a 0.2 s fade while
            // scaling from 1 toward 1.5.
            shieldGroup.alpha = 0f;
            yield return new WaitForSeconds(0.2f);
            // Scale is reset here because the previous run ends enlarged.
            shieldTransform.localScale = Vector3.one;
            shieldGroup.alpha = 1f;
            yield return new WaitForSeconds(0.5f);
            Timer fade = new Timer(0.2f);
            while (fade.IsRunning())
            {
                float scale = Easing.Lerp(1f, 1.5f, Easing.Bounce(fade.GetProgress() * 1.5f));
                shieldTransform.localScale = new Vector3(scale, scale, scale);
                shieldGroup.alpha = 1f - fade.GetProgress();
                yield return null;
            }
            shieldObject.SetActive(false);
        }
    }
}

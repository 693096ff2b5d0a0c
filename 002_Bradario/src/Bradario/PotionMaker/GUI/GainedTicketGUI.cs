using Bindings;
using Galvovia;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// 티켓 획득 GUI.
    /// </summary>
    public sealed class GainedTicketGUI : DialogBase
    {
        /// <summary>
        /// 내용 표시 콤포넌트.
        /// </summary>
        public Text contentsText;

        /// <summary>
        /// 등장 사운드 리소스.
        /// </summary>
        public AudioClip showAudioClip;

        /// <summary>
        /// 시간 초기값.
        /// </summary>
        private float shownTime;

        /// <summary>
        /// 내용을 설정합니다.
        /// </summary>
        public void SetContents(string contents)
        {
            contentsText.text = contents;
        }

        /// <summary>
        /// 활성화
        /// </summary>
        protected override void OnEnable()
        {
            base.OnEnable();
            // The start time is taken on every enable, so each showing gets its own delay.
            shownTime = Time.time;
            Sound2D.Play(showAudioClip);
        }

        /// <summary>
        /// 클릭
        /// </summary>
        public override void OnPointerClick(PointerEventData eventData)
        {
            float elapsed = Time.time - shownTime;
            // Clicks within 2 s of showing are ignored. Time.time follows Time.timeScale.
            if (elapsed > 2f)
            {
                Close();
            }
        }
    }
}

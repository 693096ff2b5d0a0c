using Collections;
using StringTables;
using UnityEngine;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// 획득한 금화 숫자.
    /// </summary>
    public sealed class GainedPriceGUI : MonoBehaviour
    {
        /// <summary>
        /// 텍스트.
        /// </summary>
        public Text text;

        /// <summary>
        /// 지난 시간.
        /// </summary>
        private float elapsed;

        /// <summary>
        /// 시작 위치.
        /// </summary>
        private Vector2 firstPosition;

        /// <summary>
        /// 끝 위치.
        /// </summary>
        private Vector2 lastPosition;

        /// <summary>
        /// 이 객체.
        /// </summary>
        private GameObject myself;

        /// <summary>
        /// Transform.
        /// </summary>
        private RectTransform rectTrans;

        /// <summary>
        /// 높이.
        /// </summary>
        private const float Height = 100f;

        /// <summary>
        /// 이 객체.
        /// </summary>
        public GameObject Body { get { return myself; } private set { myself = value; } }

        /// <summary>
        /// Transform.
        /// </summary>
        public RectTransform Rect { get { return rectTrans; } private set { rectTrans = value; } }

        /// <summary>
        /// 인스펙터에서 초기화합니다. (한 번만 호출됨)
        /// </summary>
        [Lifecycle]
        private void Awake()
        {
            Body = gameObject;
            Rect = (RectTransform) transform;
        }

        /// <summary>
        /// 문자열을 설정합니다.
        /// </summary>
        public void Show(string value)
        {
            text.text = StringTable.GetCachedString574() + value;
            // Fits the rect to the current text before animating.
            Rect.sizeDelta = new Vector2(text.preferredWidth, text.preferredHeight);
            elapsed = 0;
            firstPosition = Vector2.zero;
            lastPosition = firstPosition + new Vector2(0f, Height);
            // Applies the pose for time 0, so a reused label does not show its previous state for
            // a frame.
            Advance(0f);
        }

        /// <summary>
        /// 특정 시간이 지나도록 합니다.
        /// 진행 중이면 true, 종료했으면 false를 반환합니다.
        /// </summary>
        public bool Advance(float deltaTime)
        {
            // A label lives one second. It rises 100 units, grows to 1.5 within 0.1 s, settles to
            // 1 by 0.3 s, and fades between 0.4 s and 0.7 s.
            float lifetime = 1.0f;
            RectTransform rectTrans = Rect;
            elapsed += deltaTime;
            rectTrans.anchoredPosition = Vector2.Lerp(firstPosition, lastPosition,
                                                      Easing.EaseOut(elapsed / lifetime));
            if (elapsed < 0.1f)
            {
                float scale = Easing.Lerp(1f, 1.5f, Easing.Bounce(elapsed / 0.1f));
                rectTrans.localScale = new Vector3(scale, scale, scale);
            }
            else if (elapsed < 0.3f)
            {
                float scale = Easing.Lerp(1.5f, 1f, Easing.EaseOut((elapsed - 0.1f) / 0.2f));
                rectTrans.localScale = new Vector3(scale, scale, scale);
            }
            else
            {
                rectTrans.localScale = Vector3.one;
            }
            if (elapsed > 0.4f)
            {
                // For example, alpha is 0.5 at 0.55 s and reaches 0 at 0.7 s.
                text.color = new Color(1f, 1f, 1f, 1f - (elapsed - 0.4f) / 0.3f);
            }
            else
            {
                text.color = Color.white;
            }
            // Returns false once a full second has passed, and the emitter then recycles the
            // label.
            return elapsed < lifetime;
        }
    }
}

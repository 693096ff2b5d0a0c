using System.Collections;
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Collections;
using StringTables;
using UnityEngine;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// 재료 합성으로 얻은 금화가 뜨는 GUI.
    /// </summary>
    public sealed class GainedCoinGUI : MonoBehaviour
    {
        /// <summary>
        /// 금화 텍스트.
        /// </summary>
        public Text baseText;

        /// <summary>
        /// 판매 추가 금액 텍스트.
        /// </summary>
        public Text extraText;

        /// <summary>
        /// 이 객체.
        /// </summary>
        private GameObject myself;

        /// <summary>
        /// GUI 객체.
        /// </summary>
        private RectTransform rectTrans;

        /// <summary>
        /// GUI 그룹.
        /// </summary>
        private CanvasGroup group;

        /// <summary>
        /// 판매 추가 금액 객체.
        /// </summary>
        private GameObject extra;

        /// <summary>
        /// 처음 위치.
        /// </summary>
        private Vector2 firstPosition;

        /// <summary>
        /// 마지막 위치.
        /// </summary>
        private Vector2 lastPosition;

        /// <summary>
        /// 애니메이션 실행기.
        /// </summary>
        private CoroutineRunner animationRunner;

        /// <summary>
        /// 인스펙터에서 초기화합니다. (한 번만 호출됨)
        /// </summary>
        [Lifecycle]
        private void Awake()
        {
            // 초기화!
            myself = gameObject;
            rectTrans = (RectTransform) transform;
            group = GetComponent<CanvasGroup>();
            extra = extraText.gameObject;
            firstPosition = rectTrans.anchoredPosition;
            // Positions come from the inspector layout, and the label rises 200 units from there.
            lastPosition = firstPosition + new Vector2(0, 200);
            animationRunner = new CoroutineRunner(this);

            // 이벤트 설정
            CityModel game = SessionManager.Instance().State();
            game.CurrentPotionChanged += OnAssignmentChanged;
            // Hooks the current assignment at start by replaying a change from null to
            // game.CurrentPotion.
            OnAssignmentChanged(game, new EventArgsBox<Assignment>(null, game.CurrentPotion));

            // 초기화
            myself.SetActive(false);
        }

        /// <summary>
        /// 인스펙터에서 초기화합니다. (이후부터 계속 호출됨)
        /// </summary>
        [Lifecycle]
        private void OnEnable()
        {
            // Runs on every activation, including the one from OnCoinGained.
            EffectUtility.ResetFadeGroup(group);
        }

        /// <summary>
        /// The session model outlives this label, so its handlers leave it here: a change from
        /// game.CurrentPotion to null unhooks the current assignment.
        /// </summary>
        [Lifecycle]
        private void OnDestroy()
        {
            CityModel game = SessionManager.Instance().State();
            game.CurrentPotionChanged -= OnAssignmentChanged;
            OnAssignmentChanged(game, new EventArgsBox<Assignment>(game.CurrentPotion, null));
        }

        /// <summary>
        /// 이벤트 설정.
        /// </summary>
        private void OnAssignmentChanged(object sender, EventArgsBox<Assignment> e)
        {
            // The old assignment is unhooked first, so its coins no longer raise this label.
            if (e.OldValue != null)
            {
                e.OldValue.RemoveSoldHandler(OnCoinGained);
            }
            if (e.NewValue != null)
            {
                e.NewValue.AddSoldHandler(OnCoinGained);
            }
        }

        /// <summary>
        /// 이벤트 설정.
        /// </summary>
        private void OnCoinGained(object sender, IntervalEventArgs e)
        {
            myself.SetActive(true);
            // e.BaseAmount is shown as the base amount and e.Bonus as the bonus.
            animationRunner.Start(ShowGainedCoin(e.BaseAmount, e.Bonus));
        }

        /// <summary>
        /// 합성으로 얻은 금화를 표시합니다.
        /// </summary>
        private IEnumerator ShowGainedCoin(CoinAmount baseCoin, CoinAmount bonusCoin)
        {
            baseText.text = BinaryIO.Format(baseCoin);
            // The bonus row shows only for a nonzero bonus.
            extra.SetActive(bonusCoin != CoinAmount.Default());
            if (extra.activeSelf)
            {
                extraText.text = StringTable.GetCachedString574() + BinaryIO.Format(bonusCoin);
            }
            rectTrans.anchoredPosition = firstPosition;
            group.alpha = 1f;
            Timer fade = new Timer(1.0f);
            while (fade.IsRunning())
            {
                rectTrans.anchoredPosition = EffectUtility.Snap(Vector2.Lerp(firstPosition, lastPosition, Easing.EaseOut(fade.GetProgress())));
                // Stays opaque for the first half of the one-second run. Easing.Ramp(0.5, 0.8, …)
                // places the fade between those points.
                group.alpha = Easing.Lerp(1f, 0f, Easing.Ramp(0.5f, 0.8f, fade.GetProgress()));
                yield return null;
            }
            myself.SetActive(false);
        }
    }
}

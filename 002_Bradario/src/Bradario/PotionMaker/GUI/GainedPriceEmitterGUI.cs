using System.Collections.Generic;
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Collections;
using StringTables;
using UnityEngine;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// 획득한 금화 숫자를 만드는 송출기.
    /// </summary>
    public sealed class GainedPriceEmitterGUI : MonoBehaviour
    {
        /// <summary>
        /// Gained Price GUI 프리팹.
        /// </summary>
        public GameObject prefab;

        /// <summary>
        /// 이 객체 혹은 버퍼의 Transform.
        /// </summary>
        private Transform bufferTransform;

        /// <summary>
        /// 현재 합성 상황.
        /// </summary>
        private Assignment context;

        /// <summary>
        /// Gained Price 객체 버퍼.
        /// </summary>
        private CardPool buffer;

        /// <summary>
        /// 표시 중인 Gained Price.
        /// </summary>
        private List<GainedPriceGUI> activeLabels;

        /// <summary>
        /// 인스펙터에서 초기화합니다. (한 번만 호출됨)
        /// </summary>
        [Lifecycle]
        private void Awake()
        {
            bufferTransform = transform;
            buffer = CardPool.Create(bufferTransform, prefab, 2);
            activeLabels = new List<GainedPriceGUI>(64);
            CityModel game = SessionManager.Instance().State();
            // Hooks the current assignment now, and each later one through Game_AssignmentChanged.
            SetContext(game.CurrentPotion);
            game.CurrentPotionChanged += Game_AssignmentChanged;
        }

        /// <summary>
        /// The session model outlives the emitter, so its handlers leave it here.
        /// </summary>
        [Lifecycle]
        private void OnDestroy()
        {
            SessionManager.Instance().State().CurrentPotionChanged -= Game_AssignmentChanged;
            SetContext(null);
        }

        /// <summary>
        /// 인스펙터에서 Update를 실행합니다.
        /// </summary>
        [Lifecycle]
        private void Update()
        {
            float dt = Time.deltaTime;
            for (int i = 0; i < activeLabels.Count; i++)
            {
                GainedPriceGUI gain = activeLabels[i];
                if (gain.Advance(dt)) continue;

                // Removing at i shifts the next label into index i, so --i keeps it from being
                // skipped.
                activeLabels.RemoveAt(i);
                --i;
                // A label goes back to the pool once Advance reports false.
                buffer.Recycle(gain.gameObject);
            }
        }

        /// <summary>
        /// 합성 상황을 바꾸고 이벤트를 다시 연결합니다.
        /// </summary>
        private void SetContext(Assignment value)
        {
            if (context != null)
            {
                // The previous assignment is unhooked first, so a swap never leaves duplicate
                // handlers.
                context.RemoveContributedHandler(Context_CoinGained);
                context.RemoveEnhancedHandler(Context_BonusCoinGained);
            }
            context = value;
            if (context != null)
            {
                context.AddContributedHandler(Context_CoinGained);
                context.AddEnhancedHandler(Context_BonusCoinGained);
            }
        }

        /// <summary>
        /// 이벤트 처리.
        /// </summary>
        private void Game_AssignmentChanged(object sender, EventArgsBox<Assignment> e)
        {
            SetContext(e.NewValue);
        }

        /// <summary>
        /// 이벤트 처리.
        /// </summary>
        private void Context_CoinGained(object sender, ContributedEventArgs e)
        {
            // The base coin uses a plain number format, while the bonus coin goes through
            // CoinFormatter.
            CreateLabel(e.Unit.Amount.ToString(StringTable.GetString256()));
        }

        /// <summary>
        /// 이벤트 처리.
        /// </summary>
        private void Context_BonusCoinGained(object sender, TransferEventArgs e)
        {
            CreateLabel(BinaryIO.Format(e.Amount));
        }

        /// <summary>
        /// Gained Price GUI를 하나 생성합니다.
        /// </summary>
        private void CreateLabel(string text)
        {
            GameObject obj = buffer.Use();
            GainedPriceGUI gain = obj.GetComponent<GainedPriceGUI>();
            gain.Show(text);
            // The newest label draws on top of older ones.
            gain.Rect.SetAsLastSibling();
            activeLabels.Add(gain);
        }
    }
}

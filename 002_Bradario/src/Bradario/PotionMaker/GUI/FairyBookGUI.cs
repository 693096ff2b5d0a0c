using System.Collections;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Achievements;
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Collections;
using Errors;
using Galvovia;
using StringTables;
using Bradario.PotionMaker.Fairy;
using Callbacks;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// 페어리 도감 GUI입니다.
    /// </summary>
    public sealed class FairyBookGUI : CongratulationBase
    {
        /// <summary>
        /// 페어리 아이콘 프리팹.
        /// </summary>
        public AssetDictionary fairyPrefabs;

        /// <summary>
        /// 본체가 표시되는 장소.
        /// </summary>
        public Transform fairySlotTransform;

        /// <summary>
        /// 이름을 표시하는 문구.
        /// </summary>
        public Text nameText;

        /// <summary>
        /// 등급이 표시되는 객체.
        /// </summary>
        public GameObject rarityObject;

        /// <summary>
        /// 레벨을 표시하는 문구.
        /// </summary>
        public Text levelText;

        /// <summary>
        /// 경험치 ui
        /// </summary>
        public GameObject expObject;

        /// <summary>
        /// 경험치 게이지가 표시되는 이미지.
        /// </summary>
        public Image expFillImage;

        /// <summary>
        /// 능력을 표시하는 문구.
        /// </summary>
        public Text abilitiesText;

        /// <summary>
        /// 활성화 버튼.
        /// </summary>
        public Button activateButton;

        /// <summary>
        /// 비활성화 버튼.
        /// </summary>
        public Button deactivateButton;

        /// <summary>
        /// 현재 슬롯이 뜻하는 보유 페어리.
        /// </summary>
        private StockSlot currentAcquiredFairy;

        /// <summary>
        /// 슬롯의 원래 보유 여부.
        /// </summary>
        private bool currentOwned;

        /// <summary>
        /// 레벨 문구 연출을 할 때에 사용하는 실행기입니다.
        /// </summary>
        private CoroutineRunner levelPulseRunner;

        /// <summary>
        /// 레벨업 연출을 할 때에 사용하는 실행기입니다.
        /// </summary>
        private CoroutineRunner levelUpRunner;

        /// <summary>
        /// 인스펙터에서 GUI를 초기화합니다. (한 번만 호출됨)
        /// </summary>
        [Lifecycle]
        protected override void Awake()
        {
            base.Awake();
            activateButton.onClick.AddListener(OnActivateButtonClick);
            deactivateButton.onClick.AddListener(OnDeactivateButtonClick);
        }

        /// <summary>
        /// 정보로 GUI를 설정합니다.
        /// </summary>
        public void ShowFairyDetails(FairyData fairy, bool applyAnimation, int levelUp)
        {
            CityModel game = SessionManager.Instance().State();
            StockSlot item = game.Fairies.FindByItem(fairy);
            // An unowned fairy is shown through a placeholder slot with count 0 and owned false,
            // which hides both equip buttons.
            ApplyFairy(item ?? new StockSlot(fairy, 0), item != null, applyAnimation, levelUp);
        }

        /// <summary>
        /// 정보로 GUI를 설정합니다.
        /// </summary>
        public void ApplyFairy(StockSlot item, bool owned, bool applyAnimation, int levelUp)
        {
            currentAcquiredFairy = item;
            currentOwned = owned;
            SetFairyObject(item.GetItem(), owned);
            nameText.text = item.GetItem().GetName();
            Transform rarityTrans = rarityObject.transform;
            // Hides the first (childCount − Rarity) children and leaves the last Rarity ones. For
            // example, 5 children with rarity 3 hide children 0 and 1.
            for (int i = rarityTrans.childCount, j = 0; j < i - item.GetItem().Rarity; j++)
            {
                rarityTrans.GetChild(j).gameObject.SetActive(false);
            }

            // 애니메이션
            if (applyAnimation)
            {
                ShowCongratulation();
            }

            // 레벨업 연출
            if (levelUp > 0 && item.GetCount() < item.GetItem().MaxCount())
            {
                // The animation runs only for a positive levelUp below the level limit, and
                // otherwise the final values are shown at once. Both runners are created before
                // the coroutine starts, because ApplyLevelUp starts PulseLevelText on
                // levelPulseRunner.
                levelPulseRunner = new CoroutineRunner(this);
                levelUpRunner = new CoroutineRunner(this);
                levelUpRunner.Start(ApplyLevelUp(item, levelUp));
            }
            else
            {
                SetInformation(item);
            }

            // 페어리 장착용 버튼 설정 (보유 한 것에 대해서만)
            if (owned)
            {
                // A locked slot gets only the deactivate (unequip) button, and an unlocked one
                // gets only activate.
                if (item.IsSelected())
                {
                    activateButton.gameObject.SetActive(false);
                    deactivateButton.gameObject.SetActive(true);
                }
                else
                {
                    activateButton.gameObject.SetActive(true);
                    deactivateButton.gameObject.SetActive(false);
                }
            }
            else
            {
                activateButton.gameObject.SetActive(false);
                deactivateButton.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 경험치가 증가하는 연출.
        /// </summary>
        private IEnumerator ApplyLevelUp(StockSlot item, int levelUp)
        {
            // Replays from levelUp counts below the current one, floored at 0. A count of 5 with
            // levelUp 8 starts at 0.
            int startCount = Mathf.Max(item.GetCount() - levelUp, 0);
            int endCount = Mathf.Max(item.GetCount(), 0);
            // From here on, SetCount acts on the new StockSlot and not on the one passed in.
            item = new StockSlot(item);
            item.SetCount(startCount);
            SetInformation(item);
            // The starting values stay on screen for one frame plus 0.3 s before the 0.6 s climb.
            yield return null;
            yield return new WaitForSeconds(0.3f);
            Timer animation = new Timer(0.6f);
            int shownLevel = item.GetLevel();
            while (animation.IsRunning())
            {
                item.SetCount(Easing.Lerp(startCount, endCount, animation.GetProgress()));
                SetInformation(item);
                // Each change in GetLevel during the climb pulses the level label.
                if (shownLevel != item.GetLevel())
                {
                    levelPulseRunner.Start(PulseLevelText());
                    shownLevel = item.GetLevel();
                }
                yield return null;
            }
            // Sets the exact final count in case the last frame stopped short of it.
            item.SetCount(endCount);
            SetInformation(item);
        }

        /// <summary>
        /// 페어리 정보 라벨 연출.
        /// </summary>
        private IEnumerator PulseLevelText()
        {
            Transform tr = levelText.transform;
            Timer timer = new Timer(0.3f);
            while (timer.IsRunning())
            {
                // The sine gives 1, then 1.2 at mid-time, then 1 again over 0.3 s. Scale is reset
                // to one afterwards.
                float scale = 1f + Mathf.Sin(timer.GetProgress() * Mathf.PI) * 0.2f;
                tr.localScale = new Vector3(scale, scale, 1f);
                yield return null;
            }
            tr.localScale = Vector3.one;
        }

        /// <summary>
        /// 페어리의 레벨, 경험치, 능력 정보를 표시합니다.
        /// </summary>
        private void SetInformation(StockSlot item)
        {
            levelText.text = BuildDescription(item, currentOwned);
            expObject.SetActive(currentOwned);
            // The bar is 240 wide at full fill and 9 high, with fill clamped to 0–1. A fill of 0.5
            // gives 120.
            expFillImage.rectTransform.sizeDelta = new Vector2(240f * Mathf.Clamp01(item.GetFill()), 9f);
            abilitiesText.text = BuildAbilitiesText(item);
        }

        /// <summary>
        /// 페어리 본체를 설정합니다.
        /// </summary>
        private void SetFairyObject(FairyData fairy, bool owned)
        {
            Object prefab = fairyPrefabs[fairy.AssetKey];
            GameObject obj = (GameObject) Instantiate(prefab);
            RectTransform rectTrans = obj.GetComponent<RectTransform>();
            // Passing false keeps the prefab's local layout instead of its world position.
            rectTrans.SetParent(fairySlotTransform, false);
            rectTrans.anchoredPosition = Vector2.zero;
            // Removes FairyBehaviour so the copy only displays. Unity destroys the component at
            // the end of the frame.
            Destroy(obj.GetComponent<FairyBehaviour>());
        }

        /// <summary>
        /// 페어리 도감 정보를 종합해서 텍스트를 리턴합니다.
        /// </summary>
        public static string BuildDescription(StockSlot item, bool owned)
        {
            if (owned)
            {
                // 본문
                StringBuilder result = new StringBuilder();
                result.AppendLine(Localizer.Format(StringTable.GetString1254(), new object[] { item.GetLevel() }));
                result.AppendLine(Localizer.Format(StringTable.GetString1255(), new object[] { item.GetItem().LevelCount() }));
                // Below max level the offset and range are shown. At max level one value fills
                // both places.
                if (item.GetLevel() < item.GetItem().LevelCount())
                {
                    result.AppendLine(Localizer.Format(StringTable.GetString1256(), new object[] { item.GetOffset().ToString(StringTable.GetString256()), item.GetRange().ToString(StringTable.GetString256()) }));
                }
                else
                {
                    // At max level the slot is in the last level, so its range is the width of
                    // that level.
                    string value = item.GetRange().ToString(StringTable.GetString256());
                    result.AppendLine(Localizer.Format(StringTable.GetString1256(), new object[] { value, value }));
                }
                return result.ToString();
            }
            else
            {
                // 출현 정보
                string source = string.Empty;
                int fairyId = item.GetItem().Id;
                foreach (ExplorationZone zone in ZoneCatalog.GetZones())
                {
                    foreach (RewardEntry reward in zone.Rewards)
                    {
                        if (reward.CreateResult().Fairies.Any(f => f.Id == fairyId))
                        {
                            source = string.Format(StringTable.GetString1257(), Localizer.Get(StringTable.GetCachedString529()), zone.GetName());
                            // break leaves only the inner loop, so the last zone that rewards this
                            // fairy sets the source.
                            break;
                        }
                    }
                }
                // An unowned fairy that no zone rewards gets an empty description.
                return !string.IsNullOrEmpty(source) ? Localizer.Format(StringTable.GetString1258(), new object[] { source }) : string.Empty;
            }
        }

        /// <summary>
        /// 페어리의 능력치 정보를 반환합니다.
        /// </summary>
        public static string BuildAbilitiesText(StockSlot item)
        {
            StringBuilder result = new StringBuilder();
            foreach (Modifier modifier in item.GetTraits())
            {
                result.AppendLine(modifier.GetText());
            }

            return result.ToString();
        }

        /// <summary>
        /// [액션] 페어리를 장착합니다.
        /// </summary>
        private void OnActivateButtonClick()
        {
            CityModel game = SessionManager.Instance().State();
            game.Fairies.Select(currentAcquiredFairy);
            Dialogs.CloseFairiesDialogs();
            Close();
        }

        /// <summary>
        /// [액션] 페어리를 장착 해제합니다.
        /// </summary>
        private void OnDeactivateButtonClick()
        {
            CityModel game = SessionManager.Instance().State();
            game.Fairies.Deselect(currentAcquiredFairy);
            Dialogs.CloseFairiesDialogs();
            Close();
        }
    }
}

/*
 * Fills a send-confirmation dialog from a zone, an explorer and an exploration kind, then starts
 * the exploration when the player confirms. Show draws the cost, duration, requirement line, time
 * window, chest icons and reward cards. A send click checks ComputeCost and either asks first
 * through a message box or goes straight to OnConfirmStart, which plants the exploration, may
 * advance the active mission, closes the related dialogs, shows the start dialog and saves.
 * PopulateRewards is static so the exploration list dialog lays out its reward cards the same way.
 * While the dialog is enabled, a coroutine keeps pulsing the requirement text's alpha.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using App.Engine.Model;
using App.Engine.Events;
using Achievements;
using Bindings;
using Collections;
using StringTables;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Bradario.PotionMaker;
using Callbacks;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// Confirmation dialog shown before sending an explorer to a zone. Show must run before the
    /// send button is used, because the click handler reads the zone, explorer and kind that Show
    /// stores.
    /// </summary>
    public class ExplorationReadyGUI : DialogBase
    {
        /// <summary>
        /// Instantiated once per zone reward by PopulateRewards; its root must be a RectTransform
        /// carrying an ExplorationRewardGUI component.
        /// </summary>
        public GameObject explorationRewardPrefab;

        public Text nameText;
        public Text coinCostText;
        public Text durationText;
        public Text requirementText;
        public Text explorablePeriodText;

        /// <summary>
        /// ShowChest indexes the zone's Rewards array with the chest's position, so this array must
        /// not be longer than that array.
        /// </summary>
        public ExplorationRewardChestGUI[] rewardChests;
        public RectTransform rewardContainerTransform;

        /// <summary>
        /// After Show exactly one of this object and sendButtonDisabledObject is active, chosen by
        /// the zone's grade for the explorer.
        /// </summary>
        public GameObject sendButtonObject;
        public GameObject sendButtonDisabledObject;
        public Button sendButton;
        public Button cancelButton;

        /// <summary>
        /// Show keeps these for the send path, which runs later on a click and reads these three
        /// fields instead of taking arguments.
        /// </summary>
        private SlotState explorationZone;
        private ItemSlot explorer;
        private ExplorationKind explorationKind;

        /// <summary>
        /// Created in Awake, started on enable and stopped on disable, because the blink loop never
        /// ends by itself.
        /// </summary>
        private CoroutineRunner showRequirementBlinkTask;

        [Lifecycle]
        protected override void Awake()
        {
            base.Awake();
            showRequirementBlinkTask = new CoroutineRunner(this);

            sendButton.onClick.AddListener(OnSendButtonClicked);
            cancelButton.onClick.AddListener(Close);
        }

        [Lifecycle]
        protected override void OnEnable()
        {
            base.OnEnable();
            showRequirementBlinkTask.Start(ShowRequirementBlink());
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            showRequirementBlinkTask.Stop();
        }

        public void Show(SlotState explorationZone, ItemSlot explorer, ExplorationKind explorationKind)
        {
            this.explorationZone = explorationZone;
            this.explorer = explorer;
            this.explorationKind = explorationKind;

            CityModel game = SessionManager.Instance().State();
            nameText.text = explorationZone.Definition().GetName();
            nameText.color = ExplorableZoneGUI.GetZoneNameColor(explorationZone, explorer);

            // The CoinAmount returned here is the cost shown to the player and compared with the
            // player's funds below.
            CoinAmount coinCost = Crop.ComputeDuration(explorationZone, explorer, explorationKind);
            coinCostText.text = BinaryIO.Format(coinCost);
            // White when funds are at least the cost, red otherwise.
            coinCostText.color = !(game.Funds >= coinCost) ? Palette.Red : Color.white;

            durationText.text = CoinFormatter.ToTimeSpanString(explorationZone.Definition().GrowthSeconds);
            // A Poor grade blocks sending: the requirement line shows the zone's level and the
            // disabled button stands in for the live one.
            if (Crop.ComputeStage(explorationZone, explorer) == Grade.Poor)
            {
                requirementText.text = Localizer.Format(StringTable.StringAt1054(),
                        new object[] { explorationZone.Definition().Level });

                sendButtonObject.SetActive(false);
                sendButtonDisabledObject.SetActive(true);
            }
            else
            {
                requirementText.text = string.Empty;

                sendButtonObject.SetActive(true);
                sendButtonDisabledObject.SetActive(false);
            }

            // 探索可能時間帯
            TimedOffer zoneOffer = ExplorableZonesGUI.GetZoneOffer(explorationZone.Definition());
            if (zoneOffer != null)
            {
                explorablePeriodText.text = ProgressPanelBase.FormatLocalTime(zoneOffer.WindowEnd);
            }
            else
            {
                explorablePeriodText.text = string.Empty;
            }

            for (int i = 0; i < rewardChests.Length; i++)
            {
                rewardChests[i].ShowChest(explorationZone, i);
            }

            PopulateRewards(explorationZone, explorer, explorationRewardPrefab, rewardContainerTransform);
        }

        /// <summary>
        /// Lays the cards in a row centred on the container's x = 0, each taking its width plus a
        /// 10-unit margin on both sides. Example: two cards 80 wide give slots of 100 and a total
        /// of 200, so the row starts at -100 and the centres land at -50 and 50. With no rewards no
        /// card is made. Abs keeps a negative sizeDelta width from shrinking the row.
        /// </summary>
        public static void PopulateRewards(SlotState explorationZone, ItemSlot explorer, GameObject explorationRewardPrefab, RectTransform rewardContainerTransform)
        {
            List<RectTransform> rewardTransforms = new List<RectTransform>(explorationZone.Definition().Rewards.Length);
            float margin = 10;
            float rewardTotalWidth = 0;
            foreach (RewardEntry reward in explorationZone.Definition().Rewards)
            {
                GameObject rewardObject = GameObject.Instantiate(explorationRewardPrefab);
                RectTransform rewardTransform = rewardObject.transform as RectTransform;
                rewardTransform.SetParent(rewardContainerTransform, false);
                rewardObject.GetComponent<ExplorationRewardGUI>().Setup(explorationZone, reward, explorer);

                rewardTotalWidth += margin + Mathf.Abs(rewardTransform.sizeDelta.x) + margin;

                rewardTransforms.Add(rewardTransform);
            }

            float rewardPositionX = -rewardTotalWidth * 0.5f;
            foreach (RectTransform rewardTransform in rewardTransforms)
            {
                float rewardWidth = margin + Mathf.Abs(rewardTransform.sizeDelta.x) + margin;
                rewardTransform.anchoredPosition = new Vector2(rewardPositionX + (rewardWidth * 0.5f), 0);

                rewardPositionX += rewardWidth;
            }
        }

        private void OnSendButtonClicked()
        {
            // A positive value needs the player's consent before starting; zero or less starts at
            // once.
            int diff = Crop.ComputeCost(explorationZone, explorer, explorationKind);
            if (diff > 0)
            {
                Action<int> action = new Action<int>(OnIncreaseStaminaConfirmPopupClosed);
                // The value is passed into the message text; the callback receives the index of
                // the pressed button.
                Dialogs.ShowMessageBoxWithButtons(
                        Localizer.Get(StringTable.GetCachedString529()),
                        Localizer.Format(StringTable.StringAt1055(), new object[] { diff }),
                        Localizer.Get(StringTable.StringAt1056()),
                        Localizer.Get(StringTable.GetCachedString500()),
                        Direction.Up,
                        Direction.Down,
                        action);
            }
            else
            {
                OnConfirmStart();
            }
        }

        private void OnConfirmStart()
        {
            // If Plant throws a GameException nothing after it runs: the dialog stays open, the
            // mission does not advance, nothing is saved, and the error is shown as a notice.
            try
            {
                // ゲームを進める
                CityModel game = SessionManager.Instance().State();
                Crop exploration = game.Explorations.Plant(explorationZone, explorer, explorationKind);

                // Only a Normal send of the explorer that the current quest names advances the
                // active mission.
                if (explorationKind == ExplorationKind.Normal
                    && game.ActiveMission != null
                    && game.ActiveMission.Template().Id == explorer.GetDefinition().Id
                )
                {
                    game.ActiveMission.Advance();
                }

                // This dialog closes first, then the quest and zone dialogs, and only then is the
                // start dialog shown with the new exploration.
                Close();

                Dialogs.CloseQuestInformations();
                Dialogs.CloseExplorableZonesDialogs();

                Dialogs.ShowExplorationStart(exploration);

                GameSystem.GetInstance().SaveGame();
            }
            catch (GameException e)
            {
                Dialogs.ShowNotice(e);
            }
        }

        /// <summary>
        /// Never ends; only showRequirementBlinkTask.Stop in OnDisable halts it. The colour is read
        /// once, so only the alpha changes each frame, following a saw curve at eight times the
        /// elapsed time.
        /// </summary>
        private IEnumerator ShowRequirementBlink()
        {
            Color color = requirementText.color;
            float startTime = Time.time;
            while (true)
            {
                color.a = Easing.LerpSaw((Time.time - startTime) * 8);
                requirementText.color = color;

                yield return null;
            }
        }

        private void OnIncreaseStaminaConfirmPopupClosed(int buttonIndex)
        {
            // Only button index 0 goes on to start the exploration; any other index does nothing.
            if (buttonIndex == 0)
            {
                OnConfirmStart();
            }
        }
    }
}

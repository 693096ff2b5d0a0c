/*
 * Fills a quest-detail dialog from one Contest and keeps parts of it live while the dialog is
 * shown. ShowQuest stores the quest and fills the client portrait, speech, goal slot, coin,
 * progress and reward. It shows or hides the abandon and pay controls from the quest's prototype,
 * then refreshes the exploration panel and the remaining time. Awake creates the coroutine runner
 * and wires the buttons that do not depend on the quest. OnEnable starts a one-second tick for the
 * remaining time and subscribes to Dialogs.DialogClosed, so the exploration panel is redrawn
 * whenever another dialog closes; OnDisable undoes both. The click handlers read the stored quest,
 * so ShowQuest has to run before any of them fire.
 */
namespace Bradario.PotionMaker.GUI
{
    using System;
    using System.Collections;
    using App.Engine.Events;
    using App.Engine.Model;
    using Bindings;
    using Collections;
    using Model;
    using StringTables;
    using UnityEngine;
    using UnityEngine.Serialization;
    using UnityEngine.UI;
    using Callbacks;

    public sealed class QuestInformationGUI : DialogBase
    {
        // Serialized Fields
        public Button confirmButton;
        public QuestClientGUI client;
        public Text speechText;
        public Text conditionText;
        public Text timeRemainingsText;
        public ItemSlotGUI requiredPotionSlot;
        public Text requiredPotionCountText;
        public Text requiredCoinText;
        public Text progressText;
        public QuestRewardGUI reward;
        public GameObject sendExplorationObject;
        [FormerlySerializedAs("sendExplorationDisabledObject")]
        public GameObject explorationsObject;
        public Image explorationsIcon;
        public Sprite positiveIconSprite;
        public Sprite negativeIconSprite;
        public Text explorationsText;
        public Button sendExplorationButton;
        public Button explorationsButton;
        public GameObject abandonObject;
        public Button abandonButton;
        public GameObject payObject;
        public Button payButton;

        // Fields
        private Contest quest;
        /// <summary>
        /// Runs the Tick coroutine. It is created in Awake because OnEnable and OnDisable both use
        /// it, and Unity calls Awake before the first OnEnable.
        /// </summary>
        private CoroutineRunner timedEvents;

        // Public Methods
        public void ShowQuest(Contest quest)
        {
            this.quest = quest;

            // A SenderItemID of 0 means the client is drawn from the quest's sender alone, with
            // null and 0 for the other arguments. Any other id is looked up in OfferRegistry and
            // that offer is shown instead.
            if (quest.Prototype().SenderItemID == 0)
            {
                this.client.SetClient(quest.Sender(), null, 0);
            }
            else
            {
                this.client.SetClient(OfferRegistry.FindById(quest.Prototype().SenderItemID));
            }

            var player = SessionManager.Instance().State();
            var goal = quest.GetEquipment();

            // With no goal equipment, the speech template gets empty strings for both the goal
            // text and the hint.
            if (goal != null)
            {
                // The required quantity and the goal's name fill the string-table format, and the
                // result is wrapped in orange before it goes into the speech.
                var goalFormat = string.Format(StringTable.StringAt1034(), quest.GetQuantity(), goal.GetName());
                var targetHint = goal.GetSummary();

                this.speechText.text = quest.Sender().GetDefinition().FormatSpeech(player.Character, quest.Prototype().Label, Palette.WrapOrange(goalFormat), targetHint);
            }
            else
            {
                this.speechText.text = quest.Sender().GetDefinition().FormatSpeech(player.Character, quest.Prototype().Label, string.Empty, string.Empty);
            }

            if (this.conditionText != null)
            {
                this.conditionText.text = string.Format(StringTable.StringAt1075(), Localizer.Get(StringTable.GetCachedString708()), quest.GetEquipment().Level);
            }

            if (this.requiredPotionSlot != null)
            {
                this.requiredPotionSlot.ShowItem(goal);

                var button = this.requiredPotionSlot.GetComponent<Button>();
                if (button != null)
                {
                    // Clicking the goal slot, if it carries a Button, opens the book entry for the
                    // goal potion.
                    button.onClick.AddListener(this.HandleRequiredPotionSlotClick);
                }
            }

            if (this.requiredCoinText != null)
            {
                this.requiredCoinText.text = CoinFormatter.ToAbbrString(quest.Coin());
            }

            if (this.requiredPotionCountText != null)
            {
                this.requiredPotionCountText.text = string.Format(StringTable.StringAt1036(), quest.GetQuantity());
            }

            if (this.progressText != null)
            {
                // Delivered amount against required quantity. For example, GetAmount 2 and
                // GetQuantity 5 fill the format's two slots in that order.
                this.progressText.text = string.Format(StringTable.GetCachedString581(), quest.GetAmount(), quest.GetQuantity());
            }

            this.reward.ShowReward(quest);

            if (this.abandonObject != null)
            {
                // The abandon control exists only for prototypes that allow abandoning; otherwise
                // it is hidden.
                if (quest.Prototype().CanAbandon)
                {
                    this.abandonObject.SetActive(true);
                    this.abandonButton.onClick.AddListener(HandleAbandonButtonClick);
                }
                else
                {
                    this.abandonObject.SetActive(false);
                }
            }

            if (this.payObject != null)
            {
                // The pay control is shown only when the prototype's Type is EventKind.Updated.
                if (quest.Prototype().Type == EventKind.Updated)
                {
                    this.payObject.SetActive(true);
                    this.payButton.onClick.AddListener(HandlePayButtonClick);
                }
                else
                {
                    this.payObject.SetActive(false);
                }
            }
            
            // Both refreshes run now, so the panel and the time text are correct at once rather
            // than after the next dialog close or tick.
            this.UpdateExplorationElements();
            this.UpdateTimeRemainingsText();
        }

        // Messages
        protected override void Awake()
        {
            base.Awake();

            this.timedEvents = new CoroutineRunner(this);

            // These three buttons are wired once here because their handlers read this.quest only
            // when clicked.
            if (this.confirmButton != null)
            {
                this.confirmButton.onClick.AddListener(this.OnCloseClicked);
            }

            if (this.sendExplorationButton != null)
            {
                this.sendExplorationButton.onClick.AddListener(this.HandleSendButtonClick);
            }

            if (this.explorationsButton != null)
            {
                this.explorationsButton.onClick.AddListener(this.HandleExplorationsButtonClick);
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            // The tick is started only when the prefab has a time text to update.
            if (this.timeRemainingsText != null)
            {
                this.timedEvents.Start(this.Tick());
            }

            // Paired with the unsubscribe in OnDisable, so a hidden dialog is not refreshed
            // through the static event.
            Dialogs.DialogClosed += this.HandleDialogClosed;
        }

        protected override void OnDisable()
        {
            base.OnDisable();

            this.timedEvents.Stop();

            Dialogs.DialogClosed -= this.HandleDialogClosed;
        }

        // Coroutines
        private IEnumerator Tick()
        {
            // Loops until timedEvents.Stop is called in OnDisable.
            while (true)
            {
                this.UpdateTimeRemainingsText();
                yield return new WaitForSeconds(1.0f);
            }
        }

        // Private Methods
        private void UpdateTimeRemainingsText()
        {
            // The quest is null until ShowQuest runs. A tick that comes first leaves the text
            // unchanged.
            if (this.timeRemainingsText != null && this.quest != null)
            {
                this.timeRemainingsText.text = string.Format(StringTable.GetString14(), Localizer.Get(StringTable.StringAt1037()), CoinFormatter.ToTimeSpanString(this.quest.TimeToExpire()));
            }
        }

        private void UpdateExplorationElements()
        {
            // 탐사 상태 갱신
            if (this.sendExplorationObject != null)
            {
                // A sender that cannot be explored hides both the send control and the status
                // control.
                if (this.quest.Sender().GetDefinition().CanExplore)
                {
                    var player = SessionManager.Instance().State();
                    var explorations = player.Explorations;
                    // Looks up an exploration already running for this quest's sender.
                    var exploration = explorations.FindBySoil(this.quest.Sender());

                    // Three cases. If an exploration exists, its status is shown with an icon for
                    // ready or not ready. If there is none and the list is full (for example Count
                    // 3 against Capacity 3), a full message is shown with the negative icon.
                    // Otherwise the send button is offered.
                    if (exploration != null)
                    {
                        this.sendExplorationObject.SetActive(false);
                        this.explorationsObject.SetActive(true);

                        if (exploration.IsReady())
                        {
                            this.explorationsText.text = Localizer.Get(StringTable.StringAt1038());
                            this.explorationsIcon.sprite = this.positiveIconSprite;
                            // SetNativeSize resizes the image to the new sprite, since the two
                            // icon sprites may differ in size.
                            this.explorationsIcon.SetNativeSize();
                        }
                        else
                        {
                            this.explorationsText.text = Localizer.Get(StringTable.StringAt1039());
                            this.explorationsIcon.sprite = this.negativeIconSprite;
                            this.explorationsIcon.SetNativeSize();
                        }
                    }
                    else if (explorations.Count >= explorations.Capacity())
                    {
                        this.sendExplorationObject.SetActive(false);
                        this.explorationsObject.SetActive(true);
                        this.explorationsText.text = Localizer.Get(StringTable.GetCachedString529());
                        this.explorationsIcon.sprite = this.negativeIconSprite;
                        this.explorationsIcon.SetNativeSize();
                    }
                    else
                    {
                        this.sendExplorationObject.SetActive(true);
                        this.explorationsObject.SetActive(false);
                    }
                }
                else
                {
                    this.sendExplorationObject.SetActive(false);
                    this.explorationsObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Finds the card of the goal's potion by potion id and opens its book entry. If no card
        /// matches, nothing opens.
        /// </summary>
        private void HandleRequiredPotionSlotClick()
        {
            var goal = this.quest.GetEquipment();
            if (goal != null)
            {
                foreach (Companion potion in Catalog.GetCompanions())
                {
                    if (potion.GetPotion().PotionId == goal.PotionId)
                    {
                        Dialogs.ShowItemBook(potion, false);
                        break;
                    }
                }
            }
        }

        private void HandleSendButtonClick()
        {
            // Opens zone selection for this sender with the Normal exploration kind. The panel
            // refreshes once that dialog closes.
            Dialogs.ShowExplorableZones(this.quest.Sender(), ExplorationKind.Normal);
        }

        private void HandleExplorationsButtonClick()
        {
            Dialogs.ShowExplorations(this.quest.Sender());
        }

        private void HandleAbandonButtonClick()
        {
            var message = Localizer.Get(StringTable.StringAt1041());
            
            Dialogs.ShowMessageBoxWithButtons(
                Localizer.Get(StringTable.StringAt1040()),
                message,
                Localizer.Get(StringTable.StringAt1040()),
                Localizer.Get(StringTable.GetCachedString500()),
                Direction.Up,
                Direction.Down,
                (result) =>
                {
                    // A result of 0 is treated as confirmation. Any other result leaves the quest
                    // untouched.
                    if (result == 0)
                    {
                        // The quest is removed first and this dialog closed, and then the quest
                        // dialog is shown for the same Contest object.
                        this.quest.Remove();
                        this.Close();
                        Dialogs.ShowQuestDialog(this.quest);
                    }
                });
        }

        private void HandlePayButtonClick()
        {
            try
            {
                // If Complete throws a GameException, Close is skipped. The dialog stays open and
                // the exception is shown as a notice.
                this.quest.Complete();
                this.Close();
            }
            catch (GameException ex)
            {
                Dialogs.ShowNotice(ex);
            }
        }

        private void HandleDialogClosed(object sender, EventArgs e)
        {
            // Any dialog closing triggers a refresh, because the exploration dialogs opened from
            // here can change the player's explorations.
            this.UpdateExplorationElements();
        }
    }
}

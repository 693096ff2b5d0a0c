/*
 * Shows a contest quest in a dialog. Populate copies the quest's sender, speech, required item,
 * counts, coin and reward into the widgets, then refreshes the exploration area and the remaining
 * time. While the dialog is enabled, a coroutine redraws the remaining time once per second. A
 * Dialogs.DialogClosed handler redraws the exploration area, so changes made in the exploration
 * dialogs this panel opens show up when they close. Participating goes through a confirmation box.
 * Its callback completes the quest and, on success, closes this dialog and opens the quest dialog.
 */
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Collections;
using Galvovia;
using StringTables;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Callbacks;

namespace Bradario.PotionMaker.GUI
{
    public sealed class ContestGUI : DialogBase
    {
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
        public Button participateButton;
        public BooleanSwitchNode participateButtonSwitch;
        /// <summary>
        /// Null until Populate runs. The time text checks for that, so the clock may start before
        /// Populate.
        /// </summary>
        private Contest quest;
        /// <summary>
        /// Created in Awake, which Unity runs before OnEnable starts it.
        /// </summary>
        private CoroutineRunner clocker;

        public void Populate(Contest quest)
        {
            this.quest = quest;
            this.client.SetClient(quest.Sender(), null, 0);

            var city = SessionManager.Instance().State();
            var equipment = quest.GetEquipment();
            if (equipment != null)
            {
                // The equipment is cast to Costume for its name, so it must be of that type here.
                // The text built from quantity and name is wrapped in orange inside the speech.
                var potionName = string.Format(StringTable.StringAt1034(), quest.GetQuantity(), ((Costume)equipment).GetName());
                var speech = equipment.GetSummary();
                this.speechText.text = quest.Sender().GetDefinition().FormatSpeech(city.Character, quest.Prototype().Label, Palette.WrapOrange(potionName), speech);
            }
            else
            {
                // Without equipment, the speech is formatted with both item parts empty.
                this.speechText.text = quest.Sender().GetDefinition().FormatSpeech(city.Character, quest.Prototype().Label, string.Empty, string.Empty);
            }

            // Each optional widget is filled only when the field is assigned, so a layout can
            // leave any of them out.
            if (this.conditionText != null)
            {
                this.conditionText.text = string.Format(StringTable.StringAt1035(), Localizer.Get(StringTable.GetCachedString708()), quest.GetEquipment().Level);
            }

            if (this.requiredPotionSlot != null)
            {
                this.requiredPotionSlot.ShowItem(equipment);
            }
            if (this.requiredCoinText != null)
            {
                this.requiredCoinText.text = BinaryIO.Format(quest.Coin());
            }
            if (this.requiredPotionCountText != null)
            {
                this.requiredPotionCountText.text = string.Format(StringTable.StringAt1036(), quest.GetQuantity());
            }
            if (this.progressText != null)
            {
                // Shows the delivered amount against the required quantity; for example, amount 3
                // and quantity 5 are passed as the two format arguments.
                this.progressText.text = string.Format(StringTable.GetCachedString581(), quest.GetAmount(), quest.GetQuantity());
            }

            this.reward.ShowReward(quest);
            // Both refreshes run after the quest field is set. UpdateExplorationView needs this
            // because it reads the sender without a null check.
            this.UpdateExplorationView();
            this.UpdateTimeRemaining();
        }

        protected override void Awake()
        {
            base.Awake();
            this.clocker = new CoroutineRunner(this);
            if (this.confirmButton != null)
            {
                this.confirmButton.onClick.AddListener(this.OnCloseClicked);
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            if (this.timeRemainingsText != null)
            {
                // The clock only runs when there is a time text to update. Stop in OnDisable ends
                // it.
                this.clocker.Start(this.RunClock());
            }
            // Subscribing on enable and unsubscribing on disable keeps a hidden panel from
            // reacting. It also releases the static event's reference to this panel.
            Dialogs.DialogClosed += this.OnDialogClosed;
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            this.clocker.Stop();
            Dialogs.DialogClosed -= this.OnDialogClosed;
        }

        private IEnumerator RunClock()
        {
            while (true)
            {
                // Redraws at once and then every second of scaled game time, since WaitForSeconds
                // follows Time.timeScale.
                this.UpdateTimeRemaining();
                yield return new WaitForSeconds(1.0f);
            }
        }

        private void UpdateTimeRemaining()
        {
            if (this.timeRemainingsText != null && this.quest != null)
            {
                this.timeRemainingsText.text = string.Format(StringTable.GetString14(), Localizer.Get(StringTable.StringAt1037()), CoinFormatter.ToTimeSpanString(this.quest.TimeToExpire()));
            }
        }

        private void UpdateExplorationView()
        {
            // With no send object assigned, the whole exploration area is left untouched. When it
            // is set, explorationsObject, explorationsIcon and explorationsText are expected too.
            if (this.sendExplorationObject != null)
            {
                // There are three cases for an explorable sender. An exploration already linked to
                // it shows its ready or not-ready status. A full list shows the full notice with
                // the negative icon. Otherwise only the send control is shown.
                if (this.quest.Sender().GetDefinition().CanExplore)
                {
                    var city = SessionManager.Instance().State();
                    var explorations = city.Explorations;
                    var exploration = explorations.FindBySoil(this.quest.Sender());
                    if (exploration != null)
                    {
                        this.sendExplorationObject.SetActive(false);
                        this.explorationsObject.SetActive(true);
                        if (exploration.IsReady())
                        {
                            this.explorationsText.text = Localizer.Get(StringTable.StringAt1038());
                            this.explorationsIcon.sprite = this.positiveIconSprite;
                            // SetNativeSize gives the image the new sprite's own pixel size.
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
                        // Reached only when no exploration belongs to this sender, so a full list
                        // blocks new sends but not the status of an existing one. A count at or
                        // above capacity, for example 3 of 3, means no slot is free.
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
                    // A sender that cannot be explored hides both controls.
                    this.sendExplorationObject.SetActive(false);
                    this.explorationsObject.SetActive(false);
                }
            }
        }

        private void OnSendExploration()
        {
            // Opens the zone picker for this sender. The DialogClosed handler refreshes the panel
            // once that picker closes.
            Dialogs.ShowExplorableZones(this.quest.Sender(), ExplorationKind.Normal);
        }

        private void OnShowExplorations()
        {
            Dialogs.ShowExplorations(this.quest.Sender());
        }

        private void OnParticipate()
        {
            Action<int> action = OnParticipateDialogEnded;
            // The callback gets the chosen button index, which OnParticipateDialogEnded checks.
            Dialogs.ShowMessageBoxWithButtons(Localizer.Get(StringTable.StringAt1040()), Localizer.Get(StringTable.StringAt1041()), Localizer.Get(StringTable.StringAt1040()), Localizer.Get(StringTable.GetCachedString500()), Direction.Up, Direction.Down, action);
        }

        private void TryParticipation()
        {
            // Close and the quest dialog only run if Complete returns normally. On a GameException
            // the panel stays open and the notice is shown.
            try
            {
                this.quest.Complete();
                // Close goes through Manager.CloseDialog before the quest dialog opens. The quest
                // dialog receives the quest already completed.
                this.Close();

                Dialogs.ShowQuestDialog(this.quest);
            }
            catch (GameException e)
            {
                Dialogs.ShowNotice(e);
            }
        }

        private void OnDialogClosed(object sender, EventArgs e)
        {
            // Any dialog closing triggers this, not only those opened here. The view is therefore
            // recomputed from the current city state each time.
            this.UpdateExplorationView();
        }

        private void OnParticipateDialogEnded(int result)
        {
            // Only result 0 proceeds, through the guarded participation. Any other result leaves
            // the panel open and the quest untouched.
            if (result == 0)
            {
                this.TryParticipation();
            }
        }
    }
}

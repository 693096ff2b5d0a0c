/*
 * Runs the exploration list dialog: a row of slots for running explorations, a detail page for the
 * selected one with three boost panels and its reward cards, send panels for explorers that can
 * explore, and an animated ruby count. The selection is only an index into game.Explorations, and
 * SelectSlot moves the Changed subscription along with it. A coroutine redraws about 30 times a
 * second; when the selected exploration changes, ShowExploration animates renderingTime from the
 * event's start to its end and sets blockRendering so the loop leaves that slot and the boosts
 * alone. Receiving rewards harvests the exploration and shows one reward dialog per item, one at a
 * time as dialogs close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using App.Engine.Model;
using App.Engine.Events;
using Bindings;
using Collections;
using Galvovia;
using StringTables;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Bradario.PotionMaker;
using Callbacks;

namespace Bradario.PotionMaker.GUI
{
    public class ExplorationsGUI : DialogBase
    {
        public GameObject explorationRewardPrefab;
        public AssetDictionary explorerSprites;

        public ExplorationSlotGUI[] explorationSlots;
        public SendExplorationGUI[] sendExplorations;

        public GameObject normalPageObject;
        public GameObject emptyPageObject;

        public Text nameText;

        public Text rubyText;
        public Text timeRemainingsText;

        public Image explorerImage;
        public RectTransform rewardContainerTransform;
        public Button receiveRewardButton;
        public GameObject progressingObject;
        public GameObject completeObject;

        public ExplorationBoostingGUI[] explorationBoostings;

        /// <summary>
        /// SetValue sets the value to reach, and Update rewrites the text only on frames where the
        /// counter reports a change.
        /// </summary>
        private AnimatedValue rubyCounter;
        /// <summary>
        /// Index into game.Explorations; -1 or any index past the end means no exploration is
        /// selected.
        /// </summary>
        private int selectedSlotIndex;
        /// <summary>
        /// The moment the detail page is drawn for; during an animation it lags behind and moves
        /// toward the new end time.
        /// </summary>
        private DateTime renderingTime;
        /// <summary>
        /// True while ShowExploration animates, so the 30 Hz loop leaves the selected slot and the
        /// boost panels to it.
        /// </summary>
        private bool blockRendering;

        private CoroutineRunner showAllExplorationsTask;
        private CoroutineRunner showSelectedExplorationTask;
        /// <summary>
        /// Reward dialogs waiting to be shown, used as a stack in which the last added is shown
        /// first; created on the first harvest.
        /// </summary>
        private List<Action> showRewardDialogs;

        public Crop SelectedExploration
        {
            get
            {
                CropCollection explorations = SessionManager.Instance().State().Explorations;
                // Example: with two explorations, index 2 or -1 gives null, which SelectSlot turns
                // into the empty page.
                if ((0 <= selectedSlotIndex) && (selectedSlotIndex < explorations.Count))
                {
                    return explorations[selectedSlotIndex];
                }
                else
                {
                    return null;
                }
            }
        }

        [Lifecycle]
        protected override void Awake()
        {
            base.Awake();

            receiveRewardButton.onClick.AddListener(OnReceiveRewardButtonClicked);

            for (int i = 0; i < explorationSlots.Length; i++)
            {
                // Copied on each pass so each listener captures its own index; capturing i would
                // give every listener the final value of i.
                int slotIndex = i;
                explorationSlots[i].GetComponent<Button>().onClick.AddListener(() => SelectSlot(slotIndex));
            }

            CityModel game = SessionManager.Instance().State();
            // Send panels are filled in catalog order with the clients that can explore. Filling
            // stops when the panels run out, and unused panels are hidden.
            int sendSlotIndex = 0;
            foreach (MissionTemplate explorerDefinition in ExplorerCatalog.GetTemplates())
            {
                if (explorerDefinition.CanExplore)
                {
                    sendExplorations[sendSlotIndex++].Show(game.Explorers[explorerDefinition]);
                    // Checked after each fill, so the loop stops exactly when every panel is used.
                    if (sendSlotIndex >= sendExplorations.Length)
                    {
                        break;
                    }
                }
            }
            for (int i = sendSlotIndex; i < sendExplorations.Length; i++)
            {
                sendExplorations[i].gameObject.SetActive(false);
            }

            this.showAllExplorationsTask = new CoroutineRunner(this);
            this.showSelectedExplorationTask = new CoroutineRunner(this);
        }

        [Lifecycle]
        protected override void OnEnable()
        {
            base.OnEnable();
            // -1 means nothing is selected, so SelectedExploration returns null and Refresh selects slot 0.
            selectedSlotIndex = -1;

            CityModel game = SessionManager.Instance().State();
            // These subscriptions are paired with removals in OnDisable.
            game.RubiesIncreased += OnRubyCountChanged;
            game.RubiesDecreased += OnRubyCountChanged;
            game.Explorations.Added += OnExplorationsChanged;

            // Refresh runs before the loop starts, so the slots and the selection are set when the
            // first loop pass draws.
            Refresh();

            showAllExplorationsTask.Start(ShowAllExplorations());

            Dialogs.DialogClosed += OnDialogClosed;
        }

        [Lifecycle]
        protected override void OnDisable()
        {
            base.OnDisable();

            CityModel game = SessionManager.Instance().State();
            game.RubiesIncreased -= OnRubyCountChanged;
            game.RubiesDecreased -= OnRubyCountChanged;
            game.Explorations.Added -= OnExplorationsChanged;

            // SelectSlot added this Changed handler to the selection; it is removed here while the
            // index still points at that exploration.
            Crop exploration = SelectedExploration;
            if (exploration != null)
            {
                exploration.Changed -= OnSelectedExplorationChanged;
            }

            showAllExplorationsTask.Stop();

            Dialogs.DialogClosed -= OnDialogClosed;
        }

        [Lifecycle]
        private void Update()
        {
            float elapsedTime = Time.deltaTime;
            if (rubyCounter.Update(elapsedTime))
            {
                rubyText.text = rubyCounter.GetValue().ToString(StringTable.GetString256());
            }
        }

        private void Refresh()
        {
            CityModel game = SessionManager.Instance().State();

            rubyCounter.SetValue(game.Rubies);

            CropCollection explorations = game.Explorations;
            for (int i = 0; i < explorationSlots.Length; i++)
            {
                if (i < explorations.Count)
                {
                    explorationSlots[i].Show(explorations[i], false);
                }
                else
                {
                    // Only the first free slot after the last exploration offers the nudge.
                    // Example: two explorations and four slots give a nudge on slot 2 and an empty
                    // slot 3.
                    explorationSlots[i].Show(null, i == explorations.Count);
                }
            }

            // An invalid selection falls back to slot 0, which shows the empty page when there are
            // no explorations.
            if (SelectedExploration == null)
            {
                SelectSlot(0);
            }
        }

        /// <summary>
        /// Selects the first slot whose explorer has the same definition Id; with no match the
        /// selection stays as it was.
        /// </summary>
        public void SelectExplorer(ItemSlot explorer)
        {
            CityModel game = SessionManager.Instance().State();
            CropCollection explorations = game.Explorations;
            int explorerID = explorer.GetDefinition().Id;
            for (int i = 0; i < explorations.Count; i++)
            {
                if (explorations[i].GetExplorer().GetDefinition().Id == explorerID)
                {
                    SelectSlot(i);
                    return;
                }
            }
        }

        public void SelectSlot(int index)
        {
            // The handler is removed before the index changes, because SelectedExploration reads the index.
            Crop currentExploration = SelectedExploration;
            if (currentExploration != null)
            {
                currentExploration.Changed -= OnSelectedExplorationChanged;
            }

            selectedSlotIndex = index;

            for (int i = 0; i < explorationSlots.Length; i++)
            {
                // The arrow follows the index even when that slot holds no exploration.
                explorationSlots[i].arrowObject.SetActive(i == index);
            }

            Crop selectedExploration = SelectedExploration;
            if (selectedExploration != null)
            {
                normalPageObject.SetActive(true);
                emptyPageObject.SetActive(false);

                selectedExploration.Changed += OnSelectedExplorationChanged;

                // The detail page starts from the exploration's ready time as read from
                // GetReadyTime, with no animation.
                renderingTime = selectedExploration.GetReadyTime();

                explorerImage.sprite = explorerSprites[selectedExploration.GetExplorer().GetDefinition().GetName()] as Sprite;
                nameText.text = selectedExploration.GetZone().Definition().GetName();

                // The three boosting panels are wired by fixed index, from the smallest boost to
                // the largest.
                Hooks.Assert(explorationBoostings.Length == 3);
                explorationBoostings[0].Initialize(selectedExploration, ExplorationBoostingType.OneHour);
                explorationBoostings[1].Initialize(selectedExploration, ExplorationBoostingType.ThreeHours);
                explorationBoostings[2].Initialize(selectedExploration, ExplorationBoostingType.EightHours);

                // Old cards are destroyed first because PopulateRewards only adds children.
                EffectUtility.DestroyChildren(rewardContainerTransform);
                ExplorationReadyGUI.PopulateRewards(selectedExploration.GetZone(), selectedExploration.GetExplorer(), explorationRewardPrefab, rewardContainerTransform);
            }
            else
            {
                normalPageObject.SetActive(false);
                emptyPageObject.SetActive(true);
            }

            RefreshRendering();
        }

        private void RefreshRendering()
        {
            Crop exploration = SelectedExploration;
            if (exploration != null)
            {
                // Progress or completion is judged at renderingTime rather than the clock, so an
                // animation shows the states in between.
                if (!exploration.HasPassed(renderingTime))
                {
                    progressingObject.SetActive(true);
                    completeObject.SetActive(false);

                    timeRemainingsText.text = CoinFormatter.ToTimeSpanString(exploration.SecondsUntil(renderingTime));

                    int secondsToReady = exploration.SecondsToReady();
                    // Panels are available up to and including the first boost that covers the
                    // remaining time; the ones after it are not. Example: with 7200 seconds left,
                    // the one-hour boost leaves 3600, still positive, and the three-hour boost
                    // leaves -3600, so panels 0 and 1 are available and panel 2 is not. If no
                    // boost covers the time, all panels stay available.
                    int firstUnavailableIndex = explorationBoostings.Length;
                    for (int i = 0; i < explorationBoostings.Length; i++)
                    {
                        explorationBoostings[i].RefreshAsAvailable();

                        if ((secondsToReady - explorationBoostings[i].GetBoosting().TotalSeconds) <= 0)
                        {
                            firstUnavailableIndex = i + 1;
                            break;
                        }
                    }
                    for (int i = firstUnavailableIndex; i < explorationBoostings.Length; i++)
                    {
                        explorationBoostings[i].RefreshAsNotAvailable();
                    }
                }
                else
                {
                    progressingObject.SetActive(false);
                    completeObject.SetActive(true);
                }
            }
        }

        private IEnumerator ShowAllExplorations()
        {
            // The first pass waits one frame after enabling.
            yield return null;

            while (true)
            {
                RefreshRendering();

                for (int i = 0; i < explorationSlots.Length; i++)
                {
                    // While an animation runs, the selected slot is skipped because
                    // ShowExploration drives it with the animated time.
                    if (!blockRendering || (i != selectedSlotIndex))
                    {
                        explorationSlots[i].Refresh();
                    }
                }

                for (int i = 0; i < explorationBoostings.Length; i++)
                {
                    if (!blockRendering)
                    {
                        explorationBoostings[i].Refresh();
                    }
                }

                // About 30 passes a second.
                yield return new WaitForSeconds(1f / 30f);
            }
        }

        private void OnSelectedExplorationChanged(object sender, CropChangedEventArgs e)
        {
            // The animation lasts a fifth of the request's seconds, clamped to between 0.3 and 1
            // second. Example: a one-hour request gives 720, clamped to 1; a one-second request
            // gives 0.2, raised to 0.3.
            this.showSelectedExplorationTask.Start(ShowExploration(e.Start, e.End, Mathf.Clamp(e.Request.TotalSeconds * 0.2f, 0.3f, 1f)));
        }

        private IEnumerator ShowExploration(DateTime beginTime, DateTime endTime, float duration)
        {
            blockRendering = true;

            Timer timer = new Timer(duration);
            // Both times become whole seconds from a fixed base of the same Kind so they can be
            // interpolated as numbers; fractions of a second are dropped.
            DateTime localBaseTime = new DateTime(2000, 1, 1, 0, 0, 0, beginTime.Kind);
            int begin = (int)(beginTime - localBaseTime).TotalSeconds;
            int end = (int)(endTime - localBaseTime).TotalSeconds;
            while (timer.IsRunning())
            {
                this.renderingTime = localBaseTime + TimeSpan.FromSeconds(Easing.Lerp(begin, end, timer.GetProgress()));
                RefreshRendering();
                // Redraws the selected slot and each boost panel at the interpolated time, in
                // place of the loop.
                explorationSlots[selectedSlotIndex].UpdateProgress(renderingTime);
                for (int i = 0; i < explorationBoostings.Length; i++)
                {
                    explorationBoostings[i].Refresh(renderingTime);
                }

                yield return null;
            }

            // At the end the flag is cleared and the page snaps to the exact end time.
            blockRendering = false;
            this.renderingTime = endTime;
            RefreshRendering();
        }

        private void OnRubyCountChanged(object sender, EventArgs e)
        {
            rubyCounter.SetValue(SessionManager.Instance().State().Rubies);
        }

        private void OnExplorationsChanged(object explorations, EventArgs e)
        {
            Refresh();
            // After an addition the last exploration in the collection is selected; the sender is
            // cast to CropCollection.
            SelectSlot(((CropCollection)explorations).Count - 1);
        }

        private void OnReceiveRewardButtonClicked()
        {
            CropCollection explorations = SessionManager.Instance().State().Explorations;
            Crop exploration = SelectedExploration;
            if (exploration != null)
            {
                // Harvest gives a Fallback flag and the result items; the flag picks the header,
                // comment and animation for every gift box of this harvest.
                Crop.HarvestResult harvest = explorations.Harvest(exploration);

                if (showRewardDialogs == null)
                {
                    showRewardDialogs = new List<Action>(4);
                }
                string header = string.Empty;
                string comment = string.Empty;
                bool animated = false;
                if (!harvest.Fallback)
                {
                    header = Localizer.Get(StringTable.StringAt1057());
                    animated = true;
                }
                else
                {
                    header = Localizer.Get(StringTable.StringAt1058());
                    comment = Localizer.Get(StringTable.StringAt1059());
                    animated = false;
                }
                foreach (ExplorationResult result in harvest.Items)
                {
                    if (result.Fairies.Count > 0)
                    {
                        // Fairy results open the fairy book for the first fairy; all other results
                        // open a gift box with the shared header and comment.
                        showRewardDialogs.Add(() => Dialogs.ShowFairyBook(result.Fairies[0], true, StockCollection.CountPerCopy));
                    }
                    else
                    {
                        showRewardDialogs.Add(() => Dialogs.ShowGiftBoxWithMessage(header, result, comment, animated));
                    }
                }
                if (showRewardDialogs.Count > 0)
                {
                    // One dialog is shown now and the rest follow from OnDialogClosed, one per
                    // close, last added first. Example: items A, B, C show C, then B, then A.
                    showRewardDialogs[showRewardDialogs.Count - 1]();
                    showRewardDialogs.RemoveAt(showRewardDialogs.Count - 1);
                }

                // The game is saved after any harvest, whether or not it produced items.
                GameSystem.GetInstance().SaveGame();
            }

            // Refresh runs even when nothing was selected; if explorations are left, slot 0 is
            // selected.
            Refresh();
            if (explorations.Count > 0)
            {
                SelectSlot(0);
            }
        }

        private void OnDialogClosed(object sender, EventArgs e)
        {
            // Any DialogClosed event pops the next queued reward dialog, if one is waiting.
            if ((showRewardDialogs != null) && (showRewardDialogs.Count > 0))
            {
                showRewardDialogs[showRewardDialogs.Count - 1]();
                showRewardDialogs.RemoveAt(showRewardDialogs.Count - 1);
            }
        }
    }
}

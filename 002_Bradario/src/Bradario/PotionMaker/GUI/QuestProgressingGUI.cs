/*
 * Shows a quest that is in progress: its client, its reward and a countdown to its expected end.
 * ShowQuest stores the quest and fills the view once. Awake creates the coroutine runner, OnEnable
 * starts a tick that rewrites the time every second, and OnDisable stops it. The time comes from
 * TimeToExpectedEnd and is wrapped in the dark colour. timeRemainingsText is written without a
 * null check, so the prefab must assign it.
 */
namespace Bradario.PotionMaker.GUI
{
    using System.Collections;
    using App.Engine.Events;
    using App.Engine.Model;
    using Bindings;
    using Collections;
    using StringTables;
    using UnityEngine;
    using Callbacks;

    public sealed class QuestProgressingGUI : DialogBase
    {
        // Serialized Fields
        public QuestClientGUI client;
        public UnityEngine.UI.Text timeRemainingsText;
        public QuestRewardGUI reward;

        // Fields
        private Contest quest;
        private CoroutineRunner timedEvents;

        // Public Methods
        public void ShowQuest(Contest questEntry)
        {
            this.quest = questEntry;
            // The client always comes from the sender, with null and 0 for the other arguments.
            this.client.SetClient(questEntry.Sender(), null, 0);
            this.reward.ShowReward(questEntry);
            this.UpdateTimeRemainingsText();
        }

        // Messages
        [Lifecycle]
        protected override void Awake()
        {
            base.Awake();

            this.timedEvents = new CoroutineRunner(this);
        }

        [Lifecycle]
        protected override void OnEnable()
        {
            base.OnEnable();

            // The tick may start before ShowQuest. UpdateTimeRemainingsText skips its work until a
            // quest is set.
            this.timedEvents.Start(this.Tick());
        }

        [Lifecycle]
        protected override void OnDisable()
        {
            base.OnDisable();

            this.timedEvents.Stop();
        }

        // Coroutines
        private IEnumerator Tick()
        {
            // Runs until timedEvents.Stop is called in OnDisable, rewriting the text every second.
            while (true)
            {
                this.UpdateTimeRemainingsText();
                yield return new WaitForSeconds(1.0f);
            }
        }

        // Private Methods
        private void UpdateTimeRemainingsText()
        {
            if (this.quest != null)
            {
                this.timeRemainingsText.text = string.Format(StringTable.GetString14(), Localizer.Get(StringTable.StringAt1037()), Palette.WrapDark(CoinFormatter.ToTimeSpanString(this.quest.TimeToExpectedEnd())));
            }
        }
    }
}

namespace Bradario.PotionMaker.GUI
{
    using App.Engine.Model;
    using Bindings;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Dialog for a request that has ended: delivered (Setup), or out of time or abandoned
    /// (ShowResult). Each outcome has its own object in the layout.
    /// </summary>
    public sealed class QuestCompleteGUI : DialogBase
    {
        // Serialized Fields
        public Button confirmButton;
        public QuestClientGUI client;
        public QuestRewardGUI reward;
        public GameObject completedObject;
        public GameObject expiredObject;
        public GameObject abandonedObject;

        // Public Methods
        /// <summary>
        /// A delivered request: the client with the experience it gained, and the reward paid.
        /// </summary>
        public void Setup(Contest quest)
        {
            var sender = quest.Sender();
            // The explorer already holds the experience, so the one before is rebuilt from it.
            var previous = new ItemSlot(sender.GetDefinition(), sender.GetStage() - quest.ExpReward());
            this.client.SetClient(sender, previous, quest.ExpReward());
            this.completedObject.SetActive(true);
            this.expiredObject.SetActive(false);
            this.abandonedObject.SetActive(false);
            this.reward.gameObject.SetActive(true);
            this.reward.ShowReward(quest);
        }

        /// <summary>
        /// A request that ran out of time or was abandoned: the client alone, with no reward.
        /// </summary>
        public void ShowResult(Contest quest)
        {
            this.client.SetClient(quest.Sender(), null, 0);
            this.completedObject.SetActive(false);
            this.expiredObject.SetActive(quest.Outcome == SortOrder.Descending);
            this.abandonedObject.SetActive(quest.Outcome == SortOrder.ByName);
            this.reward.gameObject.SetActive(false);
        }

        // Messages
        protected override void Awake()
        {
            base.Awake();

            if (this.confirmButton != null)
            {
                this.confirmButton.onClick.AddListener(this.OnCloseClicked);
            }
        }
    }
}

using System;
using App.Engine.Events;
using App.Engine.Model;
using Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// One boost panel of the expedition page: it finishes the expedition some hours sooner, one
    /// ruby for each hour, and shows the time that would then remain.
    /// </summary>
    public sealed class ExplorationBoostingGUI : MonoBehaviour
    {
        public Text costText;
        public Text timeRemainingsText;
        public Button boostButton;

        private Crop exploration;
        private WaterRequest boosting;

        [Lifecycle]
        private void Awake()
        {
            boostButton.onClick.AddListener(OnBoostButtonClicked);
        }

        public void Initialize(Crop exploration, ExplorationBoostingType type)
        {
            this.exploration = exploration;
            switch (type)
            {
                case ExplorationBoostingType.OneHour:
                    boosting = new WaterRequest(1, 1);
                    break;
                case ExplorationBoostingType.ThreeHours:
                    boosting = new WaterRequest(3, 3);
                    break;
                default:
                    boosting = new WaterRequest(8, 8);
                    break;
            }
            costText.text = boosting.Cost.ToString();
            Refresh();
        }

        public WaterRequest GetBoosting()
        {
            return boosting;
        }

        public void Refresh()
        {
            // ExplorationsGUI refreshes its panels before any expedition was given to them.
            if (exploration != null)
            {
                Refresh(exploration.GetReadyTime());
            }
        }

        /// <summary>
        /// Shows the time left after the boost, for an expedition that completes at the given
        /// time.
        /// </summary>
        public void Refresh(DateTime completionTime)
        {
            int seconds = exploration.SecondsUntil(completionTime) - boosting.TotalSeconds;
            timeRemainingsText.text = CoinFormatter.ToTimeSpanString(Math.Max(seconds, 0));
        }

        /// <summary>
        /// The boost can be bought with rubies. A shortage is told by the notice on clicking.
        /// </summary>
        public void RefreshAsAvailable()
        {
            boostButton.interactable = true;
        }

        /// <summary>
        /// A smaller boost already finishes the expedition, so this one is not offered.
        /// </summary>
        public void RefreshAsNotAvailable()
        {
            boostButton.interactable = false;
        }

        private void OnBoostButtonClicked()
        {
            // Boost raises the expedition's Changed event, which ExplorationsGUI animates.
            try
            {
                exploration.Boost(boosting);
                GameSystem.GetInstance().SaveGame();
            }
            catch (GameException e)
            {
                Dialogs.ShowNotice(e);
            }
        }
    }
}

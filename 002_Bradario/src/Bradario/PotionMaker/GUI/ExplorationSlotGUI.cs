/*
 * Draws one slot of the exploration list in one of three states: active for a running exploration,
 * nudge for a free slot offered to the player, and empty, where the button is disabled. Show
 * stores the exploration and sets the state. Refresh and UpdateProgress redraw the finished mark,
 * progress fill and remaining time for a given moment, which lets the list dialog animate a slot
 * with a time of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using App.Engine.Model;
using App.Engine.Events;
using Galvovia;
using Bradario.PotionMaker;

namespace Bradario.PotionMaker.GUI
{
    public class ExplorationSlotGUI : MonoBehaviour
    {
        public AssetDictionary explorerSprites;

        public GameObject activeStateObject;
        public GameObject nudgeStateObject;
        public GameObject emptyStateObject;

        public Text nameText;
        public Image explorerImage;

        public GameObject exclamationMarkObject;
        public RectTransform progressingFillTransform;
        public Text timeRemainingsText;

        public ExplorationRewardChestGUI[] rewardChests;

        public GameObject arrowObject;

        private Button button;
        /// <summary>
        /// Null while the slot is free; Refresh and UpdateProgress then do nothing.
        /// </summary>
        private Crop exploration;

        public void Show(Crop exploration, bool showNudge = false)
        {
            this.exploration = exploration;

            // The Button is looked up on the first Show and cached.
            if (button == null)
            {
                button = GetComponent<Button>();
            }

            if (exploration != null)
            {
                activeStateObject.SetActive(true);
                nudgeStateObject.SetActive(false);
                emptyStateObject.SetActive(false);

                button.enabled = true;

                nameText.text = exploration.GetZone().Definition().GetName();
                // Reset to 18 on each Show so a shrink for an earlier long name does not stick;
                // the width check below measures at 18 and drops to 12 when the name overflows.
                nameText.fontSize = 18;
                explorerImage.sprite = explorerSprites[exploration.GetExplorer().GetDefinition().GetName()] as Sprite;
                if (nameText.preferredWidth > nameText.rectTransform.sizeDelta.x)
                {
                    nameText.fontSize = 12;
                }

                for (int i = 0; i < rewardChests.Length; i++)
                {
                    rewardChests[i].ShowChest(exploration.GetZone(), i);
                }
            }
            else
            {
                if (showNudge)
                {
                    activeStateObject.SetActive(false);
                    nudgeStateObject.SetActive(true);
                    emptyStateObject.SetActive(false);

                    button.enabled = true;
                }
                else
                {
                    activeStateObject.SetActive(false);
                    nudgeStateObject.SetActive(false);
                    emptyStateObject.SetActive(true);

                    button.enabled = false;
                }
            }

            // Every Show hides the selection arrow; ExplorationsGUI.SelectSlot turns it on for the
            // selected slot.
            arrowObject.SetActive(false);

            Refresh();
        }

        public void Refresh()
        {
            if (exploration != null)
            {
                // Refresh draws at the exploration's ready time as read from GetReadyTime.
                UpdateProgress(exploration.GetReadyTime());
            }
        }

        public void UpdateProgress(System.DateTime now)
        {
            if (exploration != null)
            {
                // The mark shows once HasPassed reports true for the given time.
                exclamationMarkObject.SetActive(exploration.HasPassed(now));

                // The fill is 104 units wide at ratio 1. Example: 30 seconds elapsed of a
                // 120-second duration gives 0.25, so the fill is 26 units.
                float ratio = (float)exploration.WaterLeftAt(now) / (float)exploration.GetZone().Definition().GrowthMilliseconds();
                progressingFillTransform.sizeDelta = new Vector2(104 * ratio, progressingFillTransform.sizeDelta.y);

                timeRemainingsText.text = CoinFormatter.ToTimeSpanString(exploration.SecondsUntil(now));
            }
        }
    }
}

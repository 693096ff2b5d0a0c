/*
 * Builds the reward display for a quest. GetRewardPrefab picks a prefab from the first positive
 * reward field of the sender's definition, checked in the order coin, power stone, magic stone,
 * mystery stone, Money1, Money2. ShowReward instantiates that prefab under this object and can pin
 * it to the right edge. It then sets the amount through the prefab's RewardGUI, using the same
 * order, so the prefab and the amount always refer to the same reward kind. A separate experience
 * row is shown only when the quest grants experience.
 */
using System;
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Collections;
using StringTables;
using UnityEngine;
using Callbacks;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// The same order appears twice. Keep the chain here and the one in GetRewardPrefab in step
    /// when adding a reward kind.
    /// </summary>
    public sealed class QuestRewardGUI : MonoBehaviour
    {
        public Galvovia.AssetDictionary rewardPrefabs;
        public GameObject expObject;
        public UnityEngine.UI.Text expText;
        public bool alignCenter = false;

        public void ShowReward(Contest questEntry)
        {
            var rewardPrefab = this.GetRewardPrefab(questEntry.Sender().GetDefinition());
            // A definition with no positive reward field gives a null prefab. In that case only
            // the experience row is updated.
            if (rewardPrefab != null)
            {
                var instance = Instantiate(rewardPrefab);
                var rectTransform = (RectTransform)instance.transform;
                // Passing false keeps the prefab's local layout values, so the placement below is
                // relative to this object.
                rectTransform.SetParent(this.transform, false);

                if (this.alignCenter == false)
                {
                    // When alignCenter is false, the pivot is set to the instance's left-middle
                    // and it is anchored to the parent's right-middle, 10 units out. The new
                    // reward therefore sits just to the right of this object.
                    rectTransform.pivot = new Vector2(0.0f, 0.5f);
                    rectTransform.anchorMin = new Vector2(1.0f, 0.5f);
                    rectTransform.anchorMax = new Vector2(1.0f, 0.5f);
                    rectTransform.anchoredPosition = new Vector2(10.0f, 0.0f);
                }

                // The prefab is expected to carry a RewardGUI; all amount setters below go through
                // it.
                var rewardGUI = instance.GetComponent<RewardGUI>();
                var prototype = questEntry.Sender().GetDefinition();

                if (prototype.RewardCoin > 0)
                {
                    // State 0 (Off) or SwitchMode.On shows the template's base coin through a
                    // format string. Other states show the adjusted reward, abbreviated.
                    if (questEntry.GetState() == SwitchMode.Off || questEntry.GetState() == SwitchMode.On)
                    {
                        rewardGUI.SetAmountText(Localizer.Format(StringTable.GetCachedString584(), prototype.RewardCoin));
                    }
                    else
                    {
                        rewardGUI.SetAmountText(CoinFormatter.ToAbbrString(questEntry.AdjustedRewardCoin()));
                    }
                }
                else if (prototype.RewardPowerStone > 0)
                {
                    rewardGUI.SetAmount(prototype.RewardPowerStone);
                }
                else if (prototype.RewardMagicStone > 0)
                {
                    rewardGUI.SetAmount(prototype.RewardMagicStone);
                }
                else if (prototype.RewardMysteryStone > 0)
                {
                    rewardGUI.SetAmount(prototype.RewardMysteryStone);
                }
                else if (prototype.RewardMoney1 > 0)
                {
                    rewardGUI.SetAmount(prototype.RewardMoney1);
                }
                else if (prototype.RewardMoney2 > 0)
                {
                    // The amount shown is RewardMoney2 boosted by the Slot16 fairies, not
                    // RewardMoney2 itself.
                    rewardGUI.SetAmount(SessionManager.Instance().State().Fairies.Boost(prototype.RewardMoney2, SlotIndex.Slot16));
                }
            }

            if (this.expObject != null)
            {
                // An ExpReward of 0 or less hides the experience row.
                this.expObject.SetActive(questEntry.ExpReward() > 0);
            }

            // The text is written only when the row is actually shown.
            if (this.expObject != null && this.expObject.activeSelf == true)
            {
                this.expText.text = string.Format(StringTable.GetCachedString585(), questEntry.ExpReward().ToString(StringTable.GetString256()));
            }
        }

        /// <summary>
        /// Returns the prefab for the first positive reward field, or null when none is positive.
        /// Each dictionary key comes from the string table.
        /// </summary>
        public GameObject GetRewardPrefab(MissionTemplate questPrototype)
        {
            if (questPrototype.RewardCoin > 0)
            {
                return (GameObject)this.rewardPrefabs[StringTable.GetCachedString450()];
            }
            else if (questPrototype.RewardPowerStone > 0)
            {
                return (GameObject)this.rewardPrefabs[StringTable.GetCachedString451()];
            }
            else if (questPrototype.RewardMagicStone > 0)
            {
                return (GameObject)this.rewardPrefabs[StringTable.GetCachedString560()];
            }
            else if (questPrototype.RewardMysteryStone > 0)
            {
                return (GameObject)this.rewardPrefabs[StringTable.GetCachedString442()];
            }
            else if (questPrototype.RewardMoney1 > 0)
            {
                return (GameObject)this.rewardPrefabs[StringTable.GetCachedString561()];
            }
            else if (questPrototype.RewardMoney2 > 0)
            {
                return (GameObject)this.rewardPrefabs[StringTable.GetCachedString456()];
            }
            else
            {
                return null;
            }
        }
    }
}

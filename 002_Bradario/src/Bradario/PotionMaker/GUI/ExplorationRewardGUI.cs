using UnityEngine;
using UnityEngine.UI;
using App.Engine.Model;
using App.Engine.Events;
using Bindings;
using Collections;
using Errors;
using Galvovia;
using StringTables;
using Bradario.PotionMaker;

namespace Bradario.PotionMaker.GUI
{
    /// <summary>
    /// One reward card: a chest sprite, the chance text, and either an amount prefab or a fairy
    /// prefab.
    /// </summary>
    public sealed class ExplorationRewardGUI : MonoBehaviour
    {
        public AssetDictionary rewardPrefabs;
        public AssetDictionary chestSprites;
        public AssetDictionary fairySprites;

        public Image chestImage;
        public Text chanceText;
        public RectTransform contentTransform;

        private static readonly Color chanceTextDangerous = new Color32(0xD0, 0x00, 0x00, 0xFF);
        private static readonly Color chanceTextCaution = new Color32(0xD0, 0x68, 0x00, 0xFF);

        public void Setup(SlotState explorationZone, RewardEntry itemReward, ItemSlot explorer)
        {
            chestImage.sprite = GetChestSprite(itemReward);
            chestImage.SetNativeSize();

            ChanceValue chance = Crop.AdjustQuantity(itemReward.Probability, explorationZone, explorer);
            // The colour is chosen from the unclamped chance. At or below the minimum it is red.
            // Below the reward's base probability it is orange.
            if (chance <= ChanceValue.MinProbability)
            {
                chanceText.color = chanceTextDangerous;
            }
            else if (chance < itemReward.Probability)
            {
                chanceText.color = chanceTextCaution;
            }

            // The chance is clamped for display only, after the colour choice, so a boosted value
            // above the maximum shows as the maximum.
            if (chance > ChanceValue.MaxProbability)
            {
                chance = ChanceValue.MaxProbability;
            }
            chanceText.text = chance.getString(0);

            // Without a fairy, the first positive reward field decides both the prefab and the
            // amount. This order must match GetPrefab(RewardEntry) so the amount lands on the
            // matching prefab.
            FairyData spring = itemReward.getFairy();
            if (spring == null)
            {
                GameObject rewardPrefab = GetPrefab(itemReward);
                // There is no prefab when every reward field is zero or less. The card then shows
                // only the chest and the chance.
                if (rewardPrefab != null)
                {
                    GameObject rewardObject = GameObject.Instantiate(rewardPrefab) as GameObject;
                    RectTransform rewardTransform = rewardObject.transform as RectTransform;
                    rewardTransform.SetParent(contentTransform, false);
                    rewardTransform.anchoredPosition = Vector2.zero;

                    RewardGUI rewardGUI = rewardObject.GetComponent<RewardGUI>();
                    if (itemReward.ItemReward_1 > 0)
                    {
                        rewardGUI.SetAmount(itemReward.ItemReward_1);
                    }
                    else if (itemReward.HerbReward_1 > 0)
                    {
                        rewardGUI.SetAmount(itemReward.HerbReward_1);
                    }
                    else if (itemReward.SpringWaterReward_1 > 0)
                    {
                        rewardGUI.SetAmount(itemReward.SpringWaterReward_1);
                    }
                    else if (itemReward.RubyReward > 0)
                    {
                        rewardGUI.SetAmount(itemReward.RubyReward);
                    }
                    else if (itemReward.PopReward > 0)
                    {
                        rewardGUI.SetAmount(itemReward.PopReward);
                    }
                    else if (itemReward.WorldPointReward > 0)
                    {
                        // World points are shown after Policies.Boost, so the card shows the
                        // boosted amount rather than the raw field.
                        rewardGUI.SetAmount(SessionManager.Instance().State().Policies.Boost(itemReward.WorldPointReward, SlotIndex.Slot16));
                    }
                }
            }
            else
            {
                // Fairy rewards choose between two prefabs depending on whether the player already
                // holds the fairy.
                GameObject rewardPrefab = GetPrefab(explorationZone, itemReward);
                if (rewardPrefab != null)
                {
                    GameObject rewardObject = GameObject.Instantiate(rewardPrefab) as GameObject;
                    RectTransform rewardTransform = rewardObject.transform as RectTransform;
                    rewardTransform.SetParent(contentTransform, false);
                    rewardTransform.anchoredPosition = Vector2.zero;

                    FairyRewardGUI fairyRewardGUI = rewardObject.GetComponent<FairyRewardGUI>();
                    fairyRewardGUI.SetSprite(fairySprites[spring.FairyKey] as Sprite);
                }
            }
        }

        private Sprite GetChestSprite(RewardEntry itemReward)
        {
            return GetChestSprite(chestSprites, itemReward);
        }

        private GameObject GetPrefab(RewardEntry itemReward)
        {
            if (itemReward.ItemReward_1 > 0)
            {
                return rewardPrefabs[StringTable.GetCachedString558()] as GameObject;
            }
            else if (itemReward.HerbReward_1 > 0)
            {
                return rewardPrefabs[StringTable.GetCachedString559()] as GameObject;
            }
            else if (itemReward.SpringWaterReward_1 > 0)
            {
                return rewardPrefabs[StringTable.GetCachedString560()] as GameObject;
            }
            else if (itemReward.RubyReward > 0)
            {
                return rewardPrefabs[StringTable.GetCachedString442()] as GameObject;
            }
            else if (itemReward.PopReward > 0)
            {
                return rewardPrefabs[StringTable.GetCachedString561()] as GameObject;
            }
            else if (itemReward.WorldPointReward > 0)
            {
                return rewardPrefabs[StringTable.GetCachedString456()] as GameObject;
            }
            else
            {
                return null;
            }
        }

        private GameObject GetPrefab(SlotState explorationZone, RewardEntry itemReward)
        {
            if (HaveFairy(itemReward.getFairy()))
            {
                return rewardPrefabs[StringTable.GetCachedString562()] as GameObject;
            }
            else
            {
                return rewardPrefabs[StringTable.GetCachedString563()] as GameObject;
            }
        }

        /// <summary>
        /// Returns true only when the policies hold a stock slot for this fairy with a capacity of
        /// at least 1. A null fairy returns false.
        /// </summary>
        private static bool HaveFairy(FairyData spring)
        {
            if (spring != null)
            {
                StockSlot possessionItem = SessionManager.Instance().State().Policies.FindByItem(spring);
                if ((possessionItem != null) && (possessionItem.GetCapacity() >= 1))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Public and static so the chest icons and the reward cards pick the same sprite for a
        /// reward. A non-zero rare flag overrides the kind, and kinds other than 0 and 1 share the
        /// rare sprite.
        /// </summary>
        public static Sprite GetChestSprite(AssetDictionary chestSprites, RewardEntry itemReward)
        {
            if (itemReward.RareReward != 0)
            {
                return chestSprites[StringTable.GetCachedString564()] as Sprite;
            }
            else
            {
                switch (itemReward.RewardKindType)
                {
                    case 0:
                    {
                        return chestSprites[StringTable.GetCachedString565()] as Sprite;
                    }
                    case 1:
                    {
                        return chestSprites[StringTable.GetCachedString566()] as Sprite;
                    }
                    default:
                    {
                        return chestSprites[StringTable.GetCachedString564()] as Sprite;
                    }
                }
            }
        }
    }
}

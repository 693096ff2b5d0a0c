/*
 * Builds one reward card for a zone: the chest sprite, the explorer-adjusted chance, and a content
 * prefab placed at the centre of contentTransform. A reward without fairies gets a prefab and an
 * amount chosen by its first positive field. A reward with a fairy gets an owned or not-owned
 * prefab and the fairy's sprite. The chance colour marks a drop from the base chance, and the
 * static GetChestSprite lets chest icons pick the same sprite.
 */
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
    public sealed class ExplorationRewardGUI : MonoBehaviour
    {
        /// <summary>
        /// Looked up by keys from the string table; an entry of the wrong type gives null through
        /// the as casts.
        /// </summary>
        public AssetDictionary rewardPrefabs;
        public AssetDictionary chestSprites;
        public AssetDictionary fairySprites;

        public Image chestImage;
        public Text chanceText;
        public RectTransform contentTransform;

        /// <summary>
        /// Dark red, used when the adjusted chance is zero or below.
        /// </summary>
        private static readonly Color chanceTextDangerous = new Color32(0xD0, 0x00, 0x00, 0xFF);
        /// <summary>
        /// Orange, used when the adjusted chance is positive but below the reward's base chance.
        /// </summary>
        private static readonly Color chanceTextCaution = new Color32(0xD0, 0x68, 0x00, 0xFF);

        public void Setup(SlotState explorationZone, RewardEntry itemReward, ItemSlot explorer)
        {
            chestImage.sprite = GetChestSprite(itemReward);
            // SetNativeSize makes the image match the chosen sprite's pixel size.
            chestImage.SetNativeSize();

            ChanceValue chance = Crop.AdjustQuantity(itemReward.Chance, explorationZone, explorer);
            // Colour is set only for a drop; an unchanged or raised chance keeps the text's
            // existing colour.
            if (chance <= ChanceValue.Zero)
            {
                chanceText.color = chanceTextDangerous;
            }
            else if (chance < itemReward.Chance)
            {
                chanceText.color = chanceTextCaution;
            }

            // Capped after the colour check, so the display never exceeds Full while the colour
            // still reflects the uncapped value.
            if (chance > ChanceValue.Full)
            {
                chance = ChanceValue.Full;
            }
            chanceText.text = chance.Format(0);

            ExplorationResult reward = itemReward.CreateResult();
            // Only the first fairy of a result is considered.
            FairyData fairy = reward.Fairies.Count > 0 ? reward.Fairies[0] : null;
            if (fairy == null)
            {
                // When no field is positive the prefab is null and the content area stays empty.
                GameObject rewardPrefab = GetPrefab(itemReward);
                if (rewardPrefab != null)
                {
                    GameObject rewardObject = GameObject.Instantiate(rewardPrefab);
                    RectTransform rewardTransform = rewardObject.transform as RectTransform;
                    rewardTransform.SetParent(contentTransform, false);
                    rewardTransform.anchoredPosition = Vector2.zero;

                    RewardGUI rewardGUI = rewardObject.GetComponent<RewardGUI>();
                    // Same field order as GetPrefab, so the amount matches the prefab picked for
                    // it.
                    if (reward.Coins > 0)
                    {
                        rewardGUI.SetAmount(reward.Coins);
                    }
                    else if (reward.Tickets > 0)
                    {
                        rewardGUI.SetAmount(reward.Tickets);
                    }
                    else if (reward.SuccessItems > 0)
                    {
                        rewardGUI.SetAmount(reward.SuccessItems);
                    }
                    else if (reward.FailureProtectors > 0)
                    {
                        rewardGUI.SetAmount(reward.FailureProtectors);
                    }
                    else if (reward.SellingItems > 0)
                    {
                        rewardGUI.SetAmount(reward.SellingItems);
                    }
                    else if (reward.Likes > 0)
                    {
                        // Likes are shown after Fairies.Boost, so the card shows the boosted
                        // amount rather than the raw field.
                        rewardGUI.SetAmount(SessionManager.Instance().State().Fairies.Boost(reward.Likes, SlotIndex.Slot16));
                    }
                }
            }
            else
            {
                // The prefab depends on whether the player already holds this fairy, as decided by
                // HaveFairy.
                GameObject rewardPrefab = GetPrefab(explorationZone, itemReward);
                if (rewardPrefab != null)
                {
                    GameObject rewardObject = GameObject.Instantiate(rewardPrefab);
                    RectTransform rewardTransform = rewardObject.transform as RectTransform;
                    rewardTransform.SetParent(contentTransform, false);
                    rewardTransform.anchoredPosition = Vector2.zero;

                    FairyRewardGUI fairyRewardGUI = rewardObject.GetComponent<FairyRewardGUI>();
                    // The sprite is looked up by the fairy's AssetKey; an entry that is not a
                    // Sprite gives null.
                    fairyRewardGUI.SetSprite(fairySprites[fairy.AssetKey] as Sprite);
                }
            }
        }

        private Sprite GetChestSprite(RewardEntry itemReward)
        {
            return GetChestSprite(chestSprites, itemReward);
        }

        /// <summary>
        /// The first positive field decides, in the order Coins, Tickets, SuccessItems,
        /// FailureProtectors, SellingItems, Likes. Example: Coins 0 and Tickets 3 give the tickets
        /// prefab even if Likes is also positive. All six at zero give null.
        /// </summary>
        private GameObject GetPrefab(RewardEntry itemReward)
        {
            ExplorationResult reward = itemReward.CreateResult();
            if (reward.Coins > 0)
            {
                return rewardPrefabs[StringTable.GetCachedString558()] as GameObject;
            }
            else if (reward.Tickets > 0)
            {
                return rewardPrefabs[StringTable.GetCachedString559()] as GameObject;
            }
            else if (reward.SuccessItems > 0)
            {
                return rewardPrefabs[StringTable.GetCachedString560()] as GameObject;
            }
            else if (reward.FailureProtectors > 0)
            {
                return rewardPrefabs[StringTable.GetCachedString442()] as GameObject;
            }
            else if (reward.SellingItems > 0)
            {
                return rewardPrefabs[StringTable.GetCachedString561()] as GameObject;
            }
            else if (reward.Likes > 0)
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
            // Reads Fairies[0] from a fresh result; Setup calls this overload only in its branch
            // where the reward's result holds a fairy.
            if (HaveFairy(itemReward.CreateResult().Fairies[0]))
            {
                return rewardPrefabs[StringTable.GetCachedString562()] as GameObject;
            }
            else
            {
                return rewardPrefabs[StringTable.GetCachedString563()] as GameObject;
            }
        }

        /// <summary>
        /// Returns true only when Fairies holds a stock slot for this fairy with a capacity of
        /// at least 1. A null fairy returns false.
        /// </summary>
        private static bool HaveFairy(FairyData fairy)
        {
            if (fairy != null)
            {
                StockSlot possessionItem = SessionManager.Instance().State().Fairies.FindByItem(fairy);
                if ((possessionItem != null) && (possessionItem.GetLevel() >= 1))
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
        /// reward. A reward that breaks the zone's streak (BreaksStreak) is rare and overrides the kind, and
        /// kinds other than 0 and 1 share the rare sprite.
        /// </summary>
        public static Sprite GetChestSprite(AssetDictionary chestSprites, RewardEntry itemReward)
        {
            if (itemReward.BreaksStreak != 0)
            {
                return chestSprites[StringTable.GetCachedString564()] as Sprite;
            }
            else
            {
                switch (itemReward.GetKind())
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

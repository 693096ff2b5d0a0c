/*
 * Draws one chest icon for a zone reward: white with the unknown mark hidden when the zone's flag
 * for that index is set, gray with the mark shown otherwise. The sprite comes from the shared
 * GetChestSprite, so icons match the reward cards.
 */
using UnityEngine;
using UnityEngine.UI;
using App.Engine.Model;
using Galvovia;
using Bradario.PotionMaker;

namespace Bradario.PotionMaker.GUI
{
    public sealed class ExplorationRewardChestGUI : MonoBehaviour
    {
        public GameObject unknownMark;
        public AssetDictionary chestSprites;

        public void ShowChest(SlotState explorationZone, int index)
        {
            Image image = GetComponent<Image>();
            if (explorationZone.HasFlag(index))
            {
                image.color = Color.white;
                unknownMark.SetActive(false);
            }
            else
            {
                image.color = Color.gray;
                unknownMark.SetActive(true);
            }

            image.sprite = ExplorationRewardGUI.GetChestSprite(chestSprites, explorationZone.Definition().Rewards[index]);
        }
    }
}

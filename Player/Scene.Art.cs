// The screens' asset tables, which the engine's asset build fills from the game's art: the art is
// not part of the source, so each key a screen looks up gets a blank sprite, or a plain prefab
// carrying the widget the screen takes from it.
using System;
using System.Collections.Generic;
using System.Linq;
using App.Engine.Events;
using Bindings;
using Bradario.PotionMaker.Fairy;
using Bradario.PotionMaker.GUI;
using Galvovia;
using StringTables;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Player
{
    public static partial class Scene
    {
        /// <summary>Fills the asset tables of the screens on a dialog prefab.</summary>
        private static void Art(GameObject prefab, Transform holder)
        {
            foreach (QuestClientGUI client in prefab.GetComponentsInChildren<QuestClientGUI>(true))
            {
                client.clientSprites = Sprites(ExplorerCatalog.a().Select(template => template.A()));
            }
            foreach (ExplorationSlotGUI slot in prefab.GetComponentsInChildren<ExplorationSlotGUI>(true))
            {
                slot.explorerSprites = Sprites(ExplorerCatalog.a().Select(template => template.A()));
            }
            foreach (ExplorationsGUI explorations in prefab.GetComponentsInChildren<ExplorationsGUI>(true))
            {
                explorations.explorerSprites = Sprites(ExplorerCatalog.a().Select(template => template.A()));
            }
            foreach (GiftBoxGUI box in prefab.GetComponentsInChildren<GiftBoxGUI>(true))
            {
                box.rewardPrefabs = Rewards(holder);
            }
            foreach (QuestRewardGUI reward in prefab.GetComponentsInChildren<QuestRewardGUI>(true))
            {
                reward.rewardPrefabs = Rewards(holder);
            }
            foreach (ExplorationRewardGUI reward in prefab.GetComponentsInChildren<ExplorationRewardGUI>(true))
            {
                reward.rewardPrefabs = Rewards(holder);
                reward.chestSprites = Sprites(new[] { StringTable.GetCachedString564(), StringTable.GetCachedString565(), StringTable.GetCachedString566() });
                reward.fairySprites = Sprites(q.A().Select(fairy => fairy.AssetKey));
            }
            foreach (FairyBookGUI book in prefab.GetComponentsInChildren<FairyBookGUI>(true))
            {
                var fairies = new Dictionary<string, Object>();
                foreach (var fairy in q.A())
                {
                    GameObject body = Inactive(fairy.AssetKey, holder);
                    body.AddComponent<FairyBehaviour>();
                    body.SetActive(true);
                    fairies[fairy.AssetKey] = body;
                }
                book.fairyPrefabs = Assets(fairies);
            }
        }

        private static AssetDictionary Sprites(IEnumerable<string> keys)
        {
            var entries = new Dictionary<string, Object>();
            foreach (string key in keys)
            {
                entries[key] = new Sprite { name = key };
            }
            return Assets(entries);
        }

        /// <summary>The reward icons the gift box and the reward rows instantiate.</summary>
        private static AssetDictionary Rewards(Transform holder)
        {
            var entries = new Dictionary<string, Object>();
            foreach (string key in new[] { StringTable.GetCachedString558(), StringTable.GetCachedString559(), StringTable.StringAt1063(), StringTable.GetCachedString560(),
                                           StringTable.GetCachedString442(), StringTable.GetCachedString561(), StringTable.GetCachedString456(), StringTable.GetCachedString563(),
                                           StringTable.GetCachedString450(), StringTable.GetCachedString451() })
            {
                entries[key] = Reward(key, typeof(RewardGUI), holder);
            }
            entries[StringTable.StringAt1068()] = Reward("costume", typeof(CostumeRewardGUI), holder);
            CostumeRewardGUI costume = ((GameObject)entries[StringTable.StringAt1068()]).GetComponent<CostumeRewardGUI>();
            costume.pioCostumeSprites = costume.tiaCostumeSprites = Sprites(Goods.A().Select(reward => reward.thumbnailKey).Where(key => !string.IsNullOrEmpty(key)));
            entries[StringTable.GetCachedString562()] = Reward("fairy", typeof(FairyRewardGUI), holder);
            ((GameObject)entries[StringTable.GetCachedString562()]).GetComponent<FairyRewardGUI>().fairySprites = Sprites(q.A().Select(fairy => fairy.AssetKey));
            return Assets(entries);
        }

        private static GameObject Reward(string name, Type widget, Transform holder)
        {
            GameObject reward = new GameObject(name);
            reward.transform.SetParent(holder, false);
            reward.AddComponent(widget);
            return reward;
        }
    }
}

// The screens' asset tables, which the scene and prefab files fill from the game's art: the art is
// not part of the source, so each key a screen looks up gets a blank sprite, or a plain prefab
// carrying the widget the screen takes from it.
using System;
using System.Collections.Generic;
using System.Linq;
using App.Engine.Events;
using App.Engine.Model;
using Bindings;
using Bradario.PotionMaker.GUI;
using Galvovia;
using StringTables;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Player
{
    public static partial class Scene
    {
        /// <summary>The asset tables of the screens, for every copy of them the game makes.</summary>
        private static void Art(Transform holder)
        {
            // Potion and companion keys share one table. Distinct builds one sprite for a key that
            // appears in both lists.
            AssetDictionary items = Sprites(IdConverter.GetPotions().Select(potion => potion.Key).Concat(App.Engine.Events.Catalog.GetCompanions().Select(companion => companion.Key)).Distinct());
            // SceneAssets is keyed by the screen type and field name. One table is stored under
            // several keys, so those screens look up the very same sprite objects.
            Engine.SceneAssets[(typeof(ItemSlotGUI), "icons")] = items;
            AssetDictionary explorers = Sprites(ExplorerCatalog.GetTemplates().Select(template => template.GetName()));
            Engine.SceneAssets[(typeof(QuestClientGUI), "clientSprites")] = explorers;
            Engine.SceneAssets[(typeof(ExplorationSlotGUI), "explorerSprites")] = explorers;
            Engine.SceneAssets[(typeof(ExplorationsGUI), "explorerSprites")] = explorers;
            Engine.SceneAssets[(typeof(SendExplorationGUI), "explorerSprites")] = explorers;
            AssetDictionary rewards = Rewards(holder);
            Engine.SceneAssets[(typeof(GiftBoxGUI), "rewardPrefabs")] = rewards;
            Engine.SceneAssets[(typeof(QuestRewardGUI), "rewardPrefabs")] = rewards;
            Engine.SceneAssets[(typeof(ExplorationRewardGUI), "rewardPrefabs")] = rewards;
            // Three keys from the string table name the chest sprites; each gets a blank sprite
            // like every other entry.
            Engine.SceneAssets[(typeof(ExplorationRewardGUI), "chestSprites")] = Sprites(new[] { StringTable.GetCachedString564(), StringTable.GetCachedString565(), StringTable.GetCachedString566() });
            AssetDictionary fairySprites = Sprites(FairyCatalog.GetFairies().Select(fairy => fairy.AssetKey));
            Engine.SceneAssets[(typeof(ExplorationRewardGUI), "fairySprites")] = fairySprites;
            Engine.SceneAssets[(typeof(FairyRewardGUI), "fairySprites")] = fairySprites;
            Engine.SceneAssets[(typeof(FairySlotGUI), "icons")] = fairySprites;
            // Costumes without a thumbnail key are dropped, since a null key cannot go in the
            // dictionary. The Pio and Tia fields of both screens share this one table.
            AssetDictionary costumes = Sprites(Goods.GetCostumes().Select(reward => reward.thumbnailKey).Where(key => !string.IsNullOrEmpty(key)));
            Engine.SceneAssets[(typeof(CostumeRewardGUI), "pioCostumeSprites")] = costumes;
            Engine.SceneAssets[(typeof(CostumeRewardGUI), "tiaCostumeSprites")] = costumes;
            Engine.SceneAssets[(typeof(CostumeGUI), "pioThumbnails")] = costumes;
            Engine.SceneAssets[(typeof(CostumeGUI), "tiaThumbnails")] = costumes;
            Engine.SceneAssets[(typeof(AchievementsGUI), "achievementPrefab")] = WidgetPrefab("achievement", typeof(AchievementGUI), holder);
            Engine.SceneAssets[(typeof(ExplorableZonesGUI), "explorableZonePrefab")] = WidgetPrefab("zone", typeof(ExplorableZoneGUI), holder);
            // One exploration reward prefab serves both the ready screen and the explorations
            // panel.
            GameObject explorationReward = WidgetPrefab("explorationReward", typeof(ExplorationRewardGUI), holder);
            Engine.SceneAssets[(typeof(ExplorationReadyGUI), "explorationRewardPrefab")] = explorationReward;
            Engine.SceneAssets[(typeof(ExplorationsGUI), "explorationRewardPrefab")] = explorationReward;
        }

        /// <summary>
        /// The explorations panel's rows: a slot per exploration, a send panel per explorer, and the
        /// selected exploration's page, whose boosts and time show while it runs and whose receive
        /// button shows once it is done.
        /// </summary>
        private static void Explorations(GameObject prefab)
        {
            // The page objects nest: progressingObject and completeObject sit under
            // normalPageObject, the time text and the boosts under progressingObject, and the
            // receive button under completeObject.
            ExplorationsGUI panel = prefab.GetComponent<ExplorationsGUI>();
            panel.normalPageObject = Widget<RectTransform>(nameof(panel.normalPageObject), prefab.transform).gameObject;
            panel.progressingObject = Widget<RectTransform>(nameof(panel.progressingObject), panel.normalPageObject.transform).gameObject;
            panel.completeObject = Widget<RectTransform>(nameof(panel.completeObject), panel.normalPageObject.transform).gameObject;
            panel.timeRemainingsText = Widget<Text>(nameof(panel.timeRemainingsText), panel.progressingObject.transform);
            panel.receiveRewardButton = Widget<Button>(nameof(panel.receiveRewardButton), panel.completeObject.transform);
            // There is one slot per CityModel.MaxSlots, named Slot0 upward, each adding an
            // ExplorationSlotGUI to its button's object.
            panel.explorationSlots = new ExplorationSlotGUI[CityModel.MaxSlots];
            for (int i = 0; i < panel.explorationSlots.Length; i++)
            {
                panel.explorationSlots[i] = Widget<Button>("Slot" + i, prefab.transform).gameObject.AddComponent<ExplorationSlotGUI>();
            }
            // Only explorer templates whose CanExplore is true are counted: with 5 templates of
            // which 3 can explore, the panel gets Send0 to Send2.
            panel.sendExplorations = new SendExplorationGUI[ExplorerCatalog.GetTemplates().Count(template => template.CanExplore)];
            for (int i = 0; i < panel.sendExplorations.Length; i++)
            {
                panel.sendExplorations[i] = Widget<SendExplorationGUI>("Send" + i, prefab.transform);
            }
            // The number of boosts is fixed at three, Boost0 to Boost2, all under the progressing
            // object.
            panel.explorationBoostings = new ExplorationBoostingGUI[3];
            for (int i = 0; i < panel.explorationBoostings.Length; i++)
            {
                panel.explorationBoostings[i] = Widget<ExplorationBoostingGUI>("Boost" + i, panel.progressingObject.transform);
            }
        }

        private static AssetDictionary Sprites(IEnumerable<string> keys)
        {
            var entries = new Dictionary<string, Object>();
            foreach (string key in keys)
            {
                // Each key gets a new blank sprite named after the key; a repeated key overwrites
                // the earlier entry.
                entries[key] = new Sprite { name = key };
            }
            return Assets(entries);
        }

        /// <summary>The reward icons the gift box and the reward rows instantiate.</summary>
        private static AssetDictionary Rewards(Transform holder)
        {
            var entries = new Dictionary<string, Object>();
            // Each of these nine keys gets its own RewardGUI prefab, named after the key.
            foreach (string key in new[] { StringTable.GetCachedString558(), StringTable.GetCachedString559(), StringTable.StringAt1063(), StringTable.GetCachedString560(),
                                           StringTable.GetCachedString442(), StringTable.GetCachedString561(), StringTable.GetCachedString456(),
                                           StringTable.GetCachedString450(), StringTable.GetCachedString451() })
            {
                entries[key] = WidgetPrefab(key, typeof(RewardGUI), holder);
            }
            // The costume and the two fairy keys get prefabs of their own widget types; the two
            // fairy entries are separate FairyRewardGUI prefabs.
            entries[StringTable.StringAt1068()] = WidgetPrefab("costume", typeof(CostumeRewardGUI), holder);
            entries[StringTable.GetCachedString562()] = WidgetPrefab("fairy", typeof(FairyRewardGUI), holder);
            entries[StringTable.GetCachedString563()] = WidgetPrefab("unknownFairy", typeof(FairyRewardGUI), holder);
            return Assets(entries);
        }

        /// <summary>A prefab of one widget, drawn with an image of its own.</summary>
        private static GameObject WidgetPrefab(string name, Type widget, Transform holder)
        {
            GameObject prefab = new GameObject(name);
            // Passing false to SetParent keeps the new object's local transform values as they are
            // instead of keeping its world position.
            prefab.transform.SetParent(holder, false);
            // The Image goes on before the widget, so the widget is added to an object that
            // already has a graphic.
            prefab.AddComponent<Image>();
            prefab.AddComponent(widget);
            return prefab;
        }
    }
}

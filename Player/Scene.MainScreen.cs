// The main screen the game is played on, as the scene holds it under the canvas: the enhancement
// panel with its potion slot and buttons, the cauldron, the gained-coin effects, the counter badges,
// the tap effect, the flying cat and the splash screen; the upgrades dialog's rows; and the
// tutorial's prefab. The objects the tutorial looks up by path from the canvas carry the names the
// string table gives those paths.
using System;
using System.Collections.Generic;
using App.Engine.Events;
using Bindings;
using Bradario.PotionMaker;
using Bradario.PotionMaker.GUI;
using Galvovia;
using Model;
using StringTables;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Player
{
    public static partial class Scene
    {
        /// <summary>The tutorial's prefab: its root is the tap-to-continue button its steps wait for.</summary>
        private static GameObject Tutorial(Transform holder)
        {
            GameObject prefab = new GameObject(StringTable.StringAt748());
            prefab.transform.SetParent(holder, false);
            prefab.AddComponent<Button>();
            prefab.AddComponent<TutorialSystem>();
            return prefab;
        }

        /// <summary>The header's pushcat button and frame, which the tutorial waits for and shows.</summary>
        private static void PushcatTargets(HeaderGUI header, Transform canvas)
        {
            header.summonPushcatButton = Widget<Button>(StringTable.StringAt754(), canvas);
            header.pushcatFrame = Inactive(StringTable.StringAt755(), canvas);
            header.pushcatFrame.SetActive(true);
        }

        private static void MainScreen(Transform canvas, Transform holder)
        {
            Camera camera = Inactive("Camera", null).AddComponent<Camera>();
            camera.gameObject.SetActive(true);
            canvas.GetComponent<Canvas>().worldCamera = camera;
            Widget<EventSystem>("EventSystem", null);

            // The panel's potion slot and buttons sit where the tutorial looks them up, and wake
            // before the panel, which fills them at once.
            ItemSlotGUI potionSlot = Widget<ItemSlotGUI>(StringTable.GetString1159(), canvas);
            potionSlot.gameObject.AddComponent<Button>();
            Button enhance = Widget<Button>(StringTable.StringAt750(), canvas);
            Button sell = Widget<Button>(StringTable.StringAt751(), canvas);
            Button upgrades = Widget<Button>(StringTable.StringAt752(), canvas);
            GameObject panel = Inactive("Enhancement", canvas);
            EnhancementGUI enhancement = panel.AddComponent<EnhancementGUI>();
            enhancement.potionSlot = potionSlot;
            enhancement.enhanceButton = enhance;
            enhancement.sellButton = sell;
            enhancement.upgradesButton = upgrades;
            panel.SetActive(true);
            Widget<CauldronGUI>("Cauldron", canvas);
            GameObject coin = Inactive("GainedCoin", canvas);
            coin.AddComponent<CanvasGroup>();
            coin.AddComponent<GainedCoinGUI>();
            coin.SetActive(true);
            GainedPriceEmitterGUI prices = Inactive("GainedPrices", canvas).AddComponent<GainedPriceEmitterGUI>();
            prices.prefab = Prefab(typeof(GainedPriceGUI), holder);
            prices.gameObject.SetActive(true);
            foreach (Type badge in new[] { typeof(ExtraSellingPriceGUI), typeof(ExtraSuccessRateGUI), typeof(FailureProtectorGUI) })
            {
                GameObject go = Inactive(badge.Name, canvas);
                go.AddComponent<Image>();
                go.AddComponent(badge);
                go.SetActive(true);
            }
            // The upgrades dialog's close button, which the tutorial waits for; a tap closes the
            // dialog, as its own close button does.
            Opener(canvas, StringTable.StringAt753(), () =>
            {
                UpgradesGUI dialog = Object.FindObjectOfType<UpgradesGUI>();
                if (dialog != null)
                {
                    dialog.Close();
                }
            });
            EmitOnClick taps = Inactive("TapEffect", canvas).AddComponent<EmitOnClick>();
            taps.prefab = new GameObject("TapParticle", typeof(ParticleSystem));
            taps.prefab.transform.SetParent(holder, false);
            taps.gameObject.SetActive(true);
            Widget<RocketNyanGUI>("RocketNyan", canvas);
            GameObject splash = Inactive("Splashscreen", canvas);
            splash.AddComponent<CanvasGroup>();
            Splashscreen screen = splash.AddComponent<Splashscreen>();
            screen.tapToStart = Widget<Text>("tapToStart", splash.transform);
            screen.subtitle = Widget<Text>("subtitle", splash.transform);
            splash.SetActive(true);
        }

        /// <summary>The item book's prefab holds an item slot with the items' art.</summary>
        private static void ItemBook(GameObject prefab)
        {
            prefab.GetComponent<ItemBookGUI>().itemSlot = Widget<ItemSlotGUI>("itemSlot", prefab.transform);
        }

        /// <summary>The help dialog's prefab holds its topics, each a toggle over its description.</summary>
        private static void Help(GameObject prefab)
        {
            for (int i = 1; i <= 3; i++)
            {
                Widget<HelpTopicGUI>("Topic" + i, prefab.transform);
            }
        }

        /// <summary>The upgrades dialog's prefab: a row for each upgrade group.</summary>
        private static GameObject Upgrades(Transform holder)
        {
            GameObject prefab = Prefab(typeof(UpgradesGUI), holder);
            foreach (StatusLevel group in Enum.GetValues(typeof(StatusLevel)))
            {
                GameObject row = Inactive(group.ToString(), prefab.transform);
                UpgradeGUI upgrade = row.AddComponent<UpgradeGUI>();
                upgrade.group = group;
                upgrade.upgradeMaxGraphic = Widget<Image>("upgradeMaxGraphic", row.transform);
                row.SetActive(true);
            }
            return prefab;
        }
    }
}

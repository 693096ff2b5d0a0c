// The scene the engine would load from the game's scene file, built in code: GameSystem with its
// datasheets and language files, a canvas with the dialog host and its dialog prefabs, and the
// notification system. Art and screens that are not part of the source are blank placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using Bindings;
using Bradario.PotionMaker;
using Bradario.PotionMaker.GUI;
using Collections;
using Galvovia;
using StringTables;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Player
{
    /// <summary>
    /// A screen whose class is not part of the source: the prefab carries a plain dialog.
    /// </summary>
    public sealed class BlankDialog : DialogBase
    {
    }

    public static partial class Scene
    {
        /// <summary>The folder of the datasheets and language files, found above the working folder.</summary>
        public static string FindResources()
        {
            // Two starting folders are tried in turn: the working folder, then the application's
            // base folder. From each, the search climbs one parent at a time and returns the first
            // folder that holds 002_Bradario/Resources. For example, from /a/b it checks
            // /a/b/002_Bradario/Resources, then /a/002_Bradario/Resources, then the root.
            foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
            {
                // The climb stops when Parent returns null at the filesystem root.
                for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                {
                    string candidate = Path.Combine(dir.FullName, "002_Bradario", "Resources");
                    if (Directory.Exists(candidate))
                    {
                        return candidate;
                    }
                }
            }
            // This is reached only after both starting folders have been climbed to the root
            // without a match.
            throw new DirectoryNotFoundException("002_Bradario/Resources");
        }

        /// <summary>Builds the scene; GameSystem wakes first, so the data is loaded before anything else runs.</summary>
        public static void Build(string resources)
        {
            // Prefabs are parented under this inactive holder, so they are inactive in the
            // hierarchy and their screen components do not wake while being wired.
            GameObject prefabs = new GameObject("Prefabs");
            prefabs.SetActive(false);

            // GameSystem stays inactive until every field it reads is set. Activating it at 437
            // wakes it with the datasheets, strings, canvas and tutorial prefab already in place.
            GameObject system = Inactive("GameSystem", null);
            GameSystem game = system.AddComponent<GameSystem>();
            game.datasheets = Datasheets(resources);
            game.strings = Languages(resources);
            // The canvas stays inactive until 464. Children that are switched on beneath it do not
            // wake until then, so the header, sideboard, dialog host, world and main screen all
            // wake together, fully wired.
            GameObject canvasObject = Inactive("Canvas", null);
            game.mainCanvas = canvasObject.AddComponent<Canvas>();
            game.tutorialPrefab = Tutorial(prefabs.transform);
            system.SetActive(true);

            HeaderGUI header = Inactive("Header", canvasObject.transform).AddComponent<HeaderGUI>();
            PushcatTargets(header, canvasObject.transform);
            header.gameObject.SetActive(true);
            SideboardGUI sideboard = Inactive(StringTable.StringAt749(), canvasObject.transform).AddComponent<SideboardGUI>();
            AssetDictionary cardIcons = CardIcons();
            // There are four card slots, and every card shares the same icon table.
            sideboard.cards = new CardGUI[4];
            for (int i = 0; i < sideboard.cards.Length; i++)
            {
                sideboard.cards[i] = Inactive("Card" + i, sideboard.transform).AddComponent<CardGUI>();
                sideboard.cards[i].icons = cardIcons;
                sideboard.cards[i].gameObject.SetActive(true);
            }
            sideboard.gameObject.SetActive(true);
            GameObject host = Inactive("Dialogs", canvasObject.transform);
            // The host is switched on before Dialogs is added, but it does not wake because the
            // canvas above it is still inactive. Dialogs therefore sees its prefab fields filled
            // when it wakes at 464.
            host.SetActive(true);
            host.AddComponent<Image>();
            Dialogs dialogs = host.AddComponent<Dialogs>();
            Art(prefabs.transform);
            // The dialog prefabs must exist before World runs at 461. World looks up the
            // character, costume and fairy prefabs in this table by key and casts them to
            // GameObject.
            dialogs.dialogPrefabs = DialogPrefabs(prefabs.transform);
            dialogs.upgradesPrefab = Upgrades(prefabs.transform);
            dialogs.miscellaneousPrefab = Miscellaneous(prefabs.transform);
            dialogs.statsPrefab = Prefab(typeof(StatsGUI), prefabs.transform);
            World(canvasObject.transform, dialogs, prefabs.transform);
            MainScreen(canvasObject.transform, prefabs.transform);
            Billing(resources, dialogs, prefabs.transform);
            canvasObject.SetActive(true);

            // These objects sit at the scene root, so each one wakes as soon as it is switched on,
            // after the canvas is already awake.
            GameObject notifications = Inactive("NotificationSystem", null);
            notifications.AddComponent<NotificationSystem>();
            notifications.SetActive(true);
            Network();
            Events(canvasObject.transform);
        }

        /// <summary>
        /// The object is switched off before it is parented and before any component is added.
        /// Components added later therefore wait until the caller activates it. A null parent
        /// leaves it at the scene root, and passing false keeps its local transform.
        /// </summary>
        private static GameObject Inactive(string name, Transform parent)
        {
            GameObject go = new GameObject(name);
            go.SetActive(false);
            go.transform.SetParent(parent, false);
            return go;
        }

        /// <summary>An active object under the parent, carrying one component.</summary>
        private static T Widget<T>(string name, Transform parent) where T : Component
        {
            // The component wakes here only if the parent is active in the hierarchy; under an
            // inactive parent it waits for that parent.
            GameObject go = Inactive(name, parent);
            T widget = go.AddComponent<T>();
            go.SetActive(true);
            return widget;
        }

        /// <summary>
        /// A button that opens one screen, as the game's scene and prefabs wire the screens no code opens.
        /// </summary>
        private static Button Opener(Transform parent, string name, UnityEngine.Events.UnityAction open)
        {
            Button button = Widget<Button>(name, parent);
            // This adds a persistent listener, the kind a scene file stores, rather than a runtime
            // AddListener. It comes from the UnityEditor namespace.
            UnityEditor.Events.UnityEventTools.AddPersistentListener(button.onClick, open);
            return button;
        }

        private static GameObject Prefab(Type screen, Transform holder)
        {
            // The prefab is named after the screen's type, and a CanvasGroup is added before the
            // screen component. Under the inactive holder, the screen never wakes on the prefab
            // itself.
            GameObject prefab = new GameObject(screen.Name);
            prefab.transform.SetParent(holder, false);
            prefab.AddComponent<CanvasGroup>();
            prefab.AddComponent(screen);
            return prefab;
        }

        /// <summary>An asset table whose keys are sorted ordinally, as the engine's asset build sorts them.</summary>
        private static AssetDictionary Assets(IDictionary<string, Object> entries)
        {
            // Sorting is ordinal, so uppercase comes before lowercase. For example, "Zeta" sorts
            // ahead of "alpha" because 'Z' is 0x5A and 'a' is 0x61.
            var keys = new List<string>(entries.Keys);
            keys.Sort(StringComparer.Ordinal);
            // This array runs parallel to keys, so assets[i] is the object stored under keys[i].
            // Keys are unique because they come from a dictionary.
            var assets = new Object[keys.Count];
            for (int i = 0; i < keys.Count; i++)
            {
                assets[i] = entries[keys[i]];
            }
            AssetDictionary dictionary = ScriptableObject.CreateInstance<AssetDictionary>();
            Engine.SetSerialized(dictionary, "keys", keys.ToArray());
            Engine.SetSerialized(dictionary, "assets", assets);
            // The path and asset-name arrays hold only nulls, but they are kept the same length as
            // keys.
            Engine.SetSerialized(dictionary, "paths", new string[keys.Count]);
            Engine.SetSerialized(dictionary, "assetNames", new string[keys.Count]);
            return dictionary;
        }

        /// <summary>Blank card art under each label a card can carry: the companions' and the idle card's.</summary>
        private static AssetDictionary CardIcons()
        {
            var entries = new Dictionary<string, Object>();
            // If two companions share a name, the later one overwrites the earlier sprite.
            foreach (Model.Companion companion in App.Engine.Events.Catalog.GetCompanions())
            {
                entries[companion.Name] = new Sprite { name = companion.Name };
            }
            // The idle label is written last, so it replaces any companion whose name equals that
            // label.
            entries[App.Engine.Model.IdleCommand.Instance.Label] = new Sprite { name = "idle" };
            return Assets(entries);
        }

        /// <summary>A data file as the asset build packs it: deflated.</summary>
        private static TextAsset Packed(string file)
        {
            // The whole file is read and deflated. The asset is named without its extension, so
            // "potions.json" becomes "potions". A missing file throws here and stops the build.
            return new TextAsset(Compression.Deflate(File.ReadAllBytes(file))) { name = Path.GetFileNameWithoutExtension(file) };
        }

        /// <summary>The file (in the resources folder, without ".json") of each datasheet the game asks for.</summary>
        public static Dictionary<string, string> DatasheetFiles()
        {
            // This collection initializer calls Add, so two string-table keys with equal text
            // would throw an ArgumentException. Each value is completed as resources/value.json.
            return new Dictionary<string, string>
            {
                { StringTable.GetString349(), "potions" },
                { StringTable.GetString350(), "companions" },
                { StringTable.GetString351(), "upgrades" },
                { StringTable.GetString352(), "fairies" },
                { StringTable.GetString353(), "products" },
                { StringTable.GetString354(), "costumes" },
                { StringTable.GetString355(), "characters" },
                { StringTable.GetString356(), "achievements" },
                { StringTable.GetString357(), "zones" },
            };
        }

        private static AssetDictionary Datasheets(string resources)
        {
            var entries = new Dictionary<string, Object>();
            foreach (KeyValuePair<string, string> pair in DatasheetFiles())
            {
                // Every datasheet is packed at build time, so a single missing JSON file fails
                // Build before the canvas is made.
                entries[pair.Key] = Packed(Path.Combine(resources, pair.Value + ".json"));
            }
            return Assets(entries);
        }

        private static AssetDictionary Languages(string resources)
        {
            var entries = new Dictionary<string, Object>();
            // One file is expected for each SupportedLanguage name, named after that name with
            // ".json" added.
            foreach (string language in Enum.GetNames(typeof(SupportedLanguage)))
            {
                entries[language] = Packed(Path.Combine(resources, language + ".json"));
            }
            return Assets(entries);
        }

        private static AssetDictionary DialogPrefabs(Transform holder)
        {
            // Several keys map to the same type, such as BlankDialog or QuestInformationGUI. Each
            // key still gets its own prefab object. Repeated key text would throw, because the
            // initializer uses Add.
            var screens = new Dictionary<string, Type>
            {
                { StringTable.GetCachedString457(), typeof(CostumesGUI) },
                { StringTable.GetCachedString458(), typeof(FairiesGUI) },
                { StringTable.GetCachedString510(), typeof(BlankDialog) },
                { StringTable.GetCachedString511(), typeof(BlankDialog) },
                { StringTable.GetCachedString512(), typeof(InAppProductsGUI) },
                { StringTable.GetCachedString513(), typeof(CharactersGUI) },
                { StringTable.GetCachedString514(), typeof(AchievementsGUI) },
                { StringTable.GetCachedString515(), typeof(MailGUI) },
                { StringTable.GetCachedString516(), typeof(BlankDialog) },
                { StringTable.GetCachedString517(), typeof(HelpGUI) },
                { StringTable.GetCachedString518(), typeof(QuestInformationGUI) },
                { StringTable.GetCachedString519(), typeof(QuestInformationGUI) },
                { StringTable.GetCachedString520(), typeof(QuestInformationGUI) },
                { StringTable.GetCachedString521(), typeof(QuestInformationGUI) },
                { StringTable.GetCachedString522(), typeof(QuestInformationGUI) },
                { StringTable.GetCachedString523(), typeof(QuestProgressingGUI) },
                { StringTable.GetCachedString524(), typeof(QuestCompleteGUI) },
                { StringTable.GetCachedString525(), typeof(QuestCompleteGUI) },
                { StringTable.GetCachedString526(), typeof(ExplorableZonesGUI) },
                { StringTable.GetCachedString527(), typeof(ExplorationReadyGUI) },
                { StringTable.GetCachedString528(), typeof(ExplorationStartGUI) },
                { StringTable.GetCachedString529(), typeof(ExplorationsGUI) },
                { StringTable.GetCachedString530(), typeof(ArchiveGUI) },
                { StringTable.GetCachedString531(), typeof(ArchiveLoaderGUI) },
                { StringTable.GetCachedString532(), typeof(ThirdPartyCouponEventInformationGUI) },
                { StringTable.GetCachedString533(), typeof(RemoteEventInformationGUI) },
                { StringTable.GetCachedString534(), typeof(RemoteEventInformationGUI) },
                { StringTable.GetCachedString535(), typeof(RemoteEventInformationGUI) },
                { StringTable.GetCachedString536(), typeof(ItemBookGUI) },
                { StringTable.GetCachedString537(), typeof(FairyBookGUI) },
                { StringTable.GetCachedString538(), typeof(MessageBoxGUI) },
                { StringTable.GetCachedString542(), typeof(BlankDialog) },
                { StringTable.GetCachedString544(), typeof(GiftBoxGUI) },
                { StringTable.GetCachedString545(), typeof(GainedTicketGUI) },
                { StringTable.GetCachedString546(), typeof(BlankDialog) },
                { StringTable.GetCachedString547(), typeof(BlankDialog) },
                { StringTable.GetCachedString548(), typeof(ScenarioGUI) },
                { StringTable.GetCachedString549(), typeof(BlankDialog) },
                { StringTable.GetCachedString550(), typeof(LoadingGUI) },
            };
            var entries = new Dictionary<string, Object>();
            foreach (KeyValuePair<string, Type> pair in screens)
            {
                // A separate prefab is made for every key, so screens that share a type never
                // share a prefab object.
                entries[pair.Key] = Prefab(pair.Value, holder);
            }
            // These three prefabs are filled in after they exist but before the table is wrapped.
            // Their keys must be in the table above, or the indexer throws KeyNotFoundException.
            Explorations((GameObject)entries[StringTable.GetCachedString529()]);
            ItemBook((GameObject)entries[StringTable.GetCachedString536()]);
            Help((GameObject)entries[StringTable.GetCachedString517()]);
            return Assets(entries);
        }
    }
}

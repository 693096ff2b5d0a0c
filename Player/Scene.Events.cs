// The remote events in the game's scene: the event system, one event button per slot on the main
// screen, and the engine's reader of event bundles. A bundle is a folder of files (see
// stubs/GameServer/bundles) with plain names; the reader makes of them the assets the bundle
// build would make, under the names the game asks for: the event's JSON (its fields renamed to
// the game's), the Lua scripts (the machine's members renamed likewise), a mini-game prefab from
// its description file, and blank sprites for the button and the icon.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Bradario.PotionMaker;
using Bradario.PotionMaker.GUI;
using Collections;
using StringTables;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Player
{
    public static partial class Scene
    {
        /// <summary>The event JSON's plain field names and the names LoadEventData and MiniGameMachine.Begin read.</summary>
        private static readonly Dictionary<string, string> EventFields = new Dictionary<string, string>
        {
            { "id", StringTable.GetString296() },
            { "revision", StringTable.GetCachedString707() },
            { "kind", StringTable.GetCachedString708() },
            { "quantities", StringTable.GetCachedString709() },
            { "initial", StringTable.GetCachedString710() },
            { "firstThreshold", StringTable.GetCachedString711() },
            { "finalThreshold", StringTable.GetCachedString712() },
            { "firstState", StringTable.GetCachedString713() },
            { "finalState", StringTable.GetCachedString714() },
            { "windowStart", StringTable.GetCachedString715() },
            { "windowEnd", StringTable.GetCachedString716() },
            { "category", StringTable.GetCachedString717() },
            { "titles", StringTable.GetCachedString718() },
            { "bodies", StringTable.GetCachedString719() },
            { "buttons", StringTable.GetCachedString720() },
            { "footers", StringTable.GetCachedString721() },
            { "extras", StringTable.GetCachedString722() },
            { "alternates", StringTable.GetCachedString723() },
            { "notices", StringTable.GetCachedString724() },
            { "reminders", StringTable.GetCachedString725() },
            { "headings", StringTable.GetCachedString726() },
            { "headingsAlt", StringTable.GetCachedString727() },
            { "details", StringTable.StringAt729() },
            { "summaries", StringTable.StringAt730() },
            { "playCounter", StringTable.GetCachedString693() },
            { "playTimeCounter", StringTable.GetCachedString694() },
            { "recoveryCost", StringTable.GetCachedString695() },
            { "maxPlays", StringTable.GetCachedString696() },
            { "regenSeconds", StringTable.GetCachedString697() },
        };

        /// <summary>The plain names a bundle's Lua scripts use and the names the game gives those globals and members.</summary>
        private static readonly Dictionary<string, string> ScriptNames = new Dictionary<string, string>
        {
            { "onAwake", StringTable.GetCachedString699() },
            { "reward", StringTable.GetCachedString698() },
            { "destroy", StringTable.GetCachedString654() },
            { "funds", StringTable.GetCachedString450() },
            { "storage", StringTable.GetCachedString452() },
            { "playCount", StringTable.GetString1127() },
            { "maxPlayCount", StringTable.GetCachedString696() },
            { "progress", StringTable.GetString1129() },
            { "finalThreshold", StringTable.GetString1131() },
            { "gameObject", StringTable.GetString1132() },
            { "references", StringTable.GetString1133() },
            { "recoveryCost", StringTable.GetCachedString695() },
            { "advance", StringTable.GetString1135() },
            { "applyResult", StringTable.GetString1136() },
            { "consumePlay", StringTable.GetString1137() },
            { "recoverPlays", StringTable.GetString1138() },
            { "showConfirm", StringTable.GetCachedString539() },
            { "onPointerDown", StringTable.GetString1142() },
            { "schedule", StringTable.GetString1145() },
            { "wait", StringTable.GetCachedString611() },
            { "step", StringTable.GetString1152() },
            { "run", StringTable.GetString1154() },
            { "text", StringTable.GetCachedString634() },
            { "onClick", StringTable.GetCachedString622() },
        };

        /// <summary>The event system and the slots' buttons on the main screen; bundles are read by the loader below.</summary>
        private static void Events(Transform canvas)
        {
            AssetBundle.Loader = BundleAssets;
            GameObject buttons = Inactive("Events", canvas);
            for (int slot = 0; slot < 4; slot++)
            {
                GameObject go = Inactive("Event" + slot, buttons.transform);
                RemoteEventButtonGUI button = go.AddComponent<RemoteEventButtonGUI>();
                button.slot = slot;
                button.image = go.AddComponent<Image>();
                go.SetActive(true);
            }
            buttons.SetActive(true);
            Inactive("RemoteEventSystem", null).AddComponent<RemoteEventSystem>().gameObject.SetActive(true);
        }

        /// <summary>The assets of one bundle folder.</summary>
        private static IDictionary<string, Object> BundleAssets(string folder)
        {
            var assets = new Dictionary<string, Object>();
            assets[StringTable.StringAt1045()] = new Sprite { name = "button" };
            assets[StringTable.StringAt1026()] = new Sprite { name = "icon" };
            string json = File.ReadAllText(Path.Combine(folder, "event.json")).Trim();
            assets[StringTable.GetCachedString706()] = new TextAsset(Encoding.UTF8.GetBytes(Rename(json, "\"(\\w+)\"(?=\\s*:)", EventFields))) { name = "event" };
            foreach (string file in Directory.GetFiles(folder, "*.prefab.json"))
            {
                GameObject prefab = MiniGamePrefab(folder, JsonValue.Parse(File.ReadAllText(file)));
                assets[prefab.name] = prefab;
            }
            return assets;
        }

        /// <summary>
        /// A mini game as its prefab holds it: a MiniGameMachine with its scripts, and the texts and
        /// buttons its scripts reach by name. Kept under an inactive holder, as a prefab asset.
        /// </summary>
        private static GameObject MiniGamePrefab(string folder, JsonValue description)
        {
            GameObject prefab = Inactive(description["name"].ToText(), Inactive("Bundle", null).transform);
            MiniGameMachine machine = prefab.AddComponent<MiniGameMachine>();
            var scripts = new List<TextAsset>();
            foreach (JsonValue script in description["scripts"].Elements())
            {
                string source = File.ReadAllText(Path.Combine(folder, script.ToText()));
                scripts.Add(new TextAsset(Encoding.UTF8.GetBytes(Rename(source, "\\b(\\w+)\\b", ScriptNames))) { name = script.ToText() });
            }
            machine.sourceCodes = scripts.ToArray();
            var references = new List<Object>();
            foreach (JsonValue text in description["texts"].Elements())
            {
                references.Add(Inactive(text.ToText(), prefab.transform).AddComponent<Text>());
            }
            foreach (JsonValue button in description["buttons"].Elements())
            {
                references.Add(Inactive(button.ToText(), prefab.transform).AddComponent<Button>());
            }
            foreach (Object reference in references)
            {
                ((Component)reference).gameObject.SetActive(true);
            }
            machine.references = references.ToArray();
            prefab.SetActive(true);
            return prefab;
        }

        /// <summary>Each plain name the pattern's group matches, given the game's name for it.</summary>
        private static string Rename(string text, string pattern, Dictionary<string, string> names)
        {
            return Regex.Replace(text, pattern, m => names.TryGetValue(m.Groups[1].Value, out string name) ? m.Value.Replace(m.Groups[1].Value, name) : m.Value);
        }
    }
}

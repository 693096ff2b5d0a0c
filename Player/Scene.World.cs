// The world behind the main screen, as the game's scene holds it: the world with its background,
// the current character's prefab (a Live2D model), her touch zones, speech bubble and voice, and
// the fairies of the selected slots; and the prefabs and art the character, costume and fairy
// screens ask for (the main screen's file adds the camera). Models, motions, textures and sprites
// are blank placeholders; a blank motion file holds only its name, which the Player shows for the
// motion that plays.
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using App.Engine.Events;
using Bindings;
using Bradario.PotionMaker;
using Bradario.PotionMaker.Fairy;
using Bradario.PotionMaker.GUI;
using Errors;
using Galvovia;
using StringTables;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Player
{
    public static partial class Scene
    {
        /// <summary>The world under the canvas, and the prefabs of the character, costume and fairy screens.</summary>
        private static void World(Transform canvas, Dialogs dialogs, Transform holder)
        {
            AssetDictionary fairies = Fairies(holder);

            GameObject worldObject = Inactive("World", canvas);
            WorldBehaviour world = worldObject.AddComponent<WorldBehaviour>();
            world.characters = Characters(holder);
            foreach (CharacterTouchProxy.TouchPart part in new[] { CharacterTouchProxy.TouchPart.Top, CharacterTouchProxy.TouchPart.Middle, CharacterTouchProxy.TouchPart.Bottom })
            {
                CharacterTouchProxy zone = Inactive(part.ToString(), worldObject.transform).AddComponent<CharacterTouchProxy>();
                zone.world = world;
                zone.part = part;
                zone.gameObject.SetActive(true);
            }
            GameObject fairiesObject = Inactive("Fairies", worldObject.transform);
            fairiesObject.AddComponent<FairiesBehaviour>().fairyPrefabs = fairies;
            fairiesObject.SetActive(true);
            // The character and costume screens open from prompts in the code; the scene wires a button to each.
            Opener(worldObject.transform, "Characters", Dialogs.ShowCharactersDialog);
            Opener(worldObject.transform, "Costumes", Dialogs.ShowCostumesDialog);
            worldObject.SetActive(true);

            CharactersGUI characters = ((GameObject)dialogs.dialogPrefabs[StringTable.GetCachedString513()]).GetComponent<CharactersGUI>();
            characters.tiaObject = Inactive("Tia", characters.transform);
            characters.tiaObject.AddComponent<Image>();
            characters.tiaObject.SetActive(true);

            CostumesGUI costumes = ((GameObject)dialogs.dialogPrefabs[StringTable.GetCachedString457()]).GetComponent<CostumesGUI>();
            costumes.containerTransform = (RectTransform)Inactive("Costumes", costumes.transform).transform;
            costumes.containerTransform.gameObject.SetActive(true);
            costumes.costumePrefab = CostumeCell(holder);

            FairiesGUI fairyList = ((GameObject)dialogs.dialogPrefabs[StringTable.GetCachedString458()]).GetComponent<FairiesGUI>();
            fairyList.itemContainer = Inactive("Fairies", fairyList.transform);
            fairyList.itemContainer.SetActive(true);
            fairyList.itemSlotPrefab = WidgetPrefab("FairySlot", typeof(FairySlotGUI), holder);
            fairyList.itemSlotPrefab.GetComponent<FairySlotGUI>().iconImage = fairyList.itemSlotPrefab.GetComponent<Image>();
            Engine.SceneAssets[(typeof(FairyBookGUI), "fairyPrefabs")] = fairies;
        }

        /// <summary>The motion the model plays now, by the name its blank motion file holds.</summary>
        public static string Motion(Live2DModel model)
        {
            var queue = (live2d.MotionQueueManager)typeof(Live2DModel).GetField("motionManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(model);
            live2d.Live2DMotion motion = queue == null ? null : queue.Current;
            return motion == null ? "none" : Encoding.UTF8.GetString(motion.Data);
        }

        /// <summary>A blank motion file: it holds only its name.</summary>
        private static TextAsset MotionFile(string name)
        {
            return new TextAsset(Encoding.UTF8.GetBytes(name)) { name = name };
        }

        /// <summary>Each character's prefab under her name key: the Live2D model and her reactions.</summary>
        private static AssetDictionary Characters(Transform holder)
        {
            var entries = new Dictionary<string, Object>();
            foreach (CostumeReward costume in Goods.GetCostumes())
            {
                Character character = costume.GetCharacter();
                if (entries.ContainsKey(character.Name))
                {
                    continue;
                }
                GameObject prefab = new GameObject(character.Name);
                prefab.transform.SetParent(holder, false);
                CharacterBehaviour behaviour = prefab.AddComponent<CharacterBehaviour>();
                behaviour.model = prefab.AddComponent<Live2DModel>();
                behaviour.idleMotion = MotionFile("idle");
                behaviour.open = Reaction("open");
                behaviour.hover = Reaction("hover");
                behaviour.touch = Reaction("touch");
                behaviour.stroke = Reaction("stroke");
                behaviour.strokeBody = Reaction("strokeBody");
                behaviour.doubleStroke = Reaction("doubleStroke");
                entries[character.Name] = prefab;
            }
            return Assets(entries);
        }

        private static CharacterBehaviour.Reaction Reaction(string name)
        {
            return new CharacterBehaviour.Reaction { motion = MotionFile(name), line = name, voice = new AudioClip { name = name } };
        }

        /// <summary>Each fairy's prefab under its asset key: its picture slides in, wings and tail swing.</summary>
        private static AssetDictionary Fairies(Transform holder)
        {
            var entries = new Dictionary<string, Object>();
            foreach (FairyData fairy in FairyCatalog.GetFairies())
            {
                GameObject prefab = new GameObject(fairy.AssetKey);
                prefab.transform.SetParent(holder, false);
                prefab.AddComponent<FairyBehaviour>();
                Softbody softbody = prefab.AddComponent<Softbody>();
                softbody.scaleXCurve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(0.5f, 0f), new Keyframe(1f, 1f));
                softbody.scaleYCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.5f, 1f), new Keyframe(1f, 0f));

                GameObject body = new GameObject("Body");
                body.transform.SetParent(prefab.transform, false);
                body.AddComponent<CanvasGroup>();
                body.AddComponent<Image>().sprite = new Sprite { name = fairy.AssetKey };
                body.AddComponent<SlideIn>().enabled = false;

                Wing wing = Limbs<Wing>(prefab.transform, "Wings");
                wing.leftWingTransform = (RectTransform)wing.transform.GetChild(0);
                wing.rightWingTransform = (RectTransform)wing.transform.GetChild(1);
                Tail tail = Limbs<Tail>(prefab.transform, "Tail");
                tail.leftTailTransform = (RectTransform)tail.transform.GetChild(0);
                tail.rightTailTransform = (RectTransform)tail.transform.GetChild(1);
                entries[fairy.AssetKey] = prefab;
            }
            return Assets(entries);
        }

        /// <summary>An animation step, disabled until the fairy plays it, over a left and a right part.</summary>
        private static T Limbs<T>(Transform parent, string name) where T : AnimationBase
        {
            GameObject go = new GameObject(name);
            go.transform.SetParent(parent, false);
            new GameObject("Left").transform.SetParent(go.transform, false);
            new GameObject("Right").transform.SetParent(go.transform, false);
            T step = go.AddComponent<T>();
            step.enabled = false;
            return step;
        }

        /// <summary>The costume shop's cell, showing its costume's thumbnail.</summary>
        private static GameObject CostumeCell(Transform holder)
        {
            GameObject prefab = WidgetPrefab("Costume", typeof(CostumeGUI), holder);
            prefab.GetComponent<CostumeGUI>().thumbnailImage = prefab.GetComponent<Image>();
            return prefab;
        }
    }
}

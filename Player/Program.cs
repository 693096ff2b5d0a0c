// The start of the game outside the engine: builds the scene, runs frames until the game quits,
// and passes typed commands on as the engine would pass input. After each command it prints the
// active screens as plain text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
    /// <summary>
    /// Steps the engine one 30th-of-a-second frame at a time and feeds it one command per line of
    /// standard input. Run carries out a command, FindPath and Find turn a slash-separated path
    /// into an object, and Describe prints each active object's visible state after each command.
    /// </summary>
    public static class Program
    {
        /// <summary>The length of one frame, in seconds.</summary>
        public const float Frame = 1f / 30f;

        public static int Main(string[] args)
        {
            // The resources folder is found once and reused each time a level request makes the
            // loop rebuild the scene.
            string resources = Scene.FindResources();
            Scene.Build(resources);
            // One frame is stepped before the first description, so the first printout shows the
            // scene after a frame has run.
            Engine.Step(Frame);
            Console.Out.Write(Describe());
            string line;
            // QuitRequested is tested before ReadLine, so no further line is read once the game
            // has asked to quit; a null from ReadLine ends the loop at the end of input.
            while (!Engine.QuitRequested && (line = Console.In.ReadLine()) != null)
            {
                // Run returns null on success and a message otherwise. A blank line comes back as
                // string.Empty, which is not null, so it prints an empty line and no description.
                string error = Run(line.Trim());
                if (error != null)
                {
                    Console.Out.WriteLine(error);
                    continue;
                }
                // Only a successful command can lead here. The engine is cleared, the scene is
                // rebuilt from the same resources, and one frame is stepped before the new screens
                // are described.
                if (Engine.LevelRequested != null)
                {
                    Engine.Clear(true);
                    Scene.Build(resources);
                    Engine.Step(Frame);
                }
                Console.Out.Write(Describe());
            }
            // The exit code is 0 whichever way the loop ended; only the closing message tells a
            // quit from the end of input.
            Console.Out.WriteLine(Engine.QuitRequested ? "The game quit." : "End of input.");
            return 0;
        }

        /// <summary>Carries out one command; returns a message when it cannot.</summary>
        public static string Run(string command)
        {
            // The command word is split from the rest, and the rest keeps its inner spaces, so
            // "type Canvas/Name Pio Tia" gives "Pio Tia" to the text step below.
            string[] words = command.Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return string.Empty;
            }
            string argument = words.Length > 1 ? words[1] : string.Empty;
            switch (words[0])
            {
            // Enum.TryParse matches KeyCode member names case-sensitively and also accepts a plain
            // number. After the press, one frame is stepped so the engine handles it.
            case "key":
                KeyCode key;
                if (!Enum.TryParse(argument, out key))
                {
                    return "No such key: " + argument;
                }
                Input.PressKey(key);
                Engine.Step(Frame);
                return null;
            case "tap":
                GameObject target = FindPath(argument);
                // A path that resolves to an object under an inactive parent is refused as well,
                // not just a path that resolves to nothing.
                if (target == null || !target.activeInHierarchy)
                {
                    return "Nothing active at " + argument;
                }
                EventSystem.Tap(target);
                Engine.Step(Frame);
                return null;
            case "drag":
                // drag <path> <distance>: a drag over the object, in steps of 10 units.
                string[] dragWords = argument.Split(' ');
                int distance;
                // The path is looked up before the word count is checked; a bad count still
                // returns the usage message before the lookup result is used.
                GameObject dragged = FindPath(dragWords[0]);
                if (dragWords.Length != 2 || !int.TryParse(dragWords[1], out distance))
                {
                    return "drag takes a path and a distance";
                }
                if (dragged == null || !dragged.activeInHierarchy)
                {
                    return "Nothing active at " + dragWords[0];
                }
                // Integer division gives the step count: a distance of 25 makes 2 steps of 10
                // units, and any distance from 0 to 9 makes 0 steps. The step vector is always
                // (10, 0).
                EventSystem.Drag(dragged, new Vector2(10f, 0f), distance / 10);
                Engine.Step(Frame);
                return null;
            case "type":
                // type <path> <text>: the text typed into the input field at that path, then the end of editing.
                string[] typeWords = argument.Split(new[] { ' ' }, 2);
                GameObject typedInto = FindPath(typeWords[0]);
                // The field is null when the path finds nothing, finds an inactive object, or
                // finds an object without an InputField; all three give the same message.
                InputField field = typedInto == null || !typedInto.activeInHierarchy ? null : typedInto.GetComponent<InputField>();
                if (field == null)
                {
                    return "No input field at " + typeWords[0];
                }
                field.text = typeWords.Length > 1 ? typeWords[1] : string.Empty;
                // Setting text does not end the edit by itself, so onEndEdit is invoked with the
                // new text and its listeners run as if the user had finished typing.
                field.onEndEdit.Invoke(field.text);
                Engine.Step(Frame);
                return null;
            case "frames":
                int frames;
                if (!int.TryParse(argument, out frames))
                {
                    return "frames takes a count";
                }
                // Stops early once a quit is requested. A zero or negative count steps no frames
                // and still counts as success.
                for (int i = 0; i < frames && !Engine.QuitRequested; i++)
                {
                    Engine.Step(Frame);
                }
                return null;
            case "wait":
                float seconds;
                // The invariant culture makes "0.5" parse the same on every machine locale.
                if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                {
                    return "wait takes seconds";
                }
                Engine.Run(seconds, Frame);
                return null;
            case "pause":
                // Pausing steps no frame; resuming steps one, so the description already reflects
                // the resumed state.
                Engine.Pause(true);
                return null;
            case "resume":
                Engine.Pause(false);
                Engine.Step(Frame);
                return null;
            default:
                return "Commands: key <KeyCode>, tap <path>, drag <path> <distance>, type <path> <text>, frames <n>, wait <seconds>, pause, resume";
            }
        }

        /// <summary>An object by its path of names from the top of the scene, such as Canvas/Dialogs.</summary>
        public static GameObject FindPath(string path)
        {
            // Splits into at most two parts, the root name and the rest: "Canvas/Dialogs/Shop"
            // gives "Canvas" and "Dialogs/Shop".
            string[] names = path.Split(new[] { '/' }, 2);
            // Several roots may share a name. Each matching root is tried in order, and the first
            // one that contains the rest of the path wins.
            foreach (GameObject root in Engine.SceneRoots)
            {
                if (root.name == names[0])
                {
                    if (names.Length == 1)
                    {
                        return root;
                    }
                    Transform found = Find(root.transform, names[1]);
                    if (found != null)
                    {
                        return found.gameObject;
                    }
                }
            }
            return null;
        }

        /// <summary>A child by its path of names; a name may end in #n for the n-th child of that name (from 1).</summary>
        private static Transform Find(Transform parent, string path)
        {
            // Descends one level per segment and keeps the child found as the parent for the next
            // segment.
            foreach (string part in path.Split('/'))
            {
                // Only a suffix after the last '#' that parses as an integer is treated as an
                // index. "Slot#2" looks for the second child named "Slot", while "A#b" looks for a
                // child named "A#b", the first such child.
                int hash = part.LastIndexOf('#');
                int n;
                string name = part;
                if (hash < 0 || !int.TryParse(part.Substring(hash + 1), out n))
                {
                    n = 1;
                }
                else
                {
                    name = part.Substring(0, hash);
                }
                Transform next = null;
                foreach (Transform child in parent)
                {
                    // --n runs only for children whose name matches, so only matches are counted.
                    // An index of 0 or less drops below zero without ever reaching 0, and the
                    // lookup finds nothing.
                    if (child.gameObject.name == name && --n == 0)
                    {
                        next = child;
                        break;
                    }
                }
                // A single segment that matches no child makes the whole path fail with null.
                if (next == null)
                {
                    return null;
                }
                parent = next;
            }
            return parent;
        }

        /// <summary>Each active object that shows something: its path with its texts and values.</summary>
        public static string Describe()
        {
            var text = new StringWriter();
            // The header shows Time.time to two decimals, for example "-- 1.03 s --".
            text.WriteLine("-- {0:0.00} s --", Time.time);
            // Walks a copy of the root list, so the walk runs over the roots as they stood when
            // Describe began.
            foreach (GameObject root in new List<GameObject>(Engine.SceneRoots))
            {
                Describe(root, root.name, text);
            }
            return text.ToString();
        }

        private static void Describe(GameObject go, string path, StringWriter text)
        {
            // An inactive object is skipped together with its whole subtree. Parents are checked
            // first, so activeSelf here means active in the hierarchy.
            if (!go.activeSelf)
            {
                return;
            }
            var parts = new List<string>();
            foreach (Component c in go.GetComponents<Component>())
            {
                if (c is Behaviour b && !b.enabled)
                {
                    continue;
                }
                // The else-if chain adds at most one part per component. A Text with empty text or
                // an Image with no sprite adds nothing, and newlines are escaped so each object
                // stays on one line.
                if (c is Text t && t.text.Length > 0)
                {
                    parts.Add("\"" + t.text.Replace("\n", "\\n") + "\"");
                }
                else if (c is Image image && image.sprite != null)
                {
                    parts.Add("[image " + image.sprite.name + "]");
                }
                else if (c is Slider s)
                {
                    // Shows up to two decimals with no trailing zeros: 0.5 becomes "0.5", 1
                    // becomes "1", and 0.333 becomes "0.33".
                    parts.Add("value " + s.value.ToString("0.##", CultureInfo.InvariantCulture));
                }
                else if (c is Toggle toggle)
                {
                    parts.Add(toggle.isOn ? "on" : "off");
                }
                else if (c is Button)
                {
                    parts.Add("[button]");
                }
                else if (c is Bradario.PotionMaker.Live2DModel model)
                {
                    parts.Add("[motion " + Scene.Motion(model) + "]");
                }
                else if (c is Bindings.DialogBase)
                {
                    parts.Add("[" + c.GetType().Name + "]");
                }
            }
            // An object with nothing to show prints no line, but its children are still walked.
            if (parts.Count > 0)
            {
                text.WriteLine(path + ": " + string.Join(" ", parts));
            }
            foreach (Transform child in go.transform)
            {
                // The printed path carries no #n suffix, so siblings with the same name print the
                // same path; to reach the second one, a command must use "#2".
                Describe(child.gameObject, path + "/" + child.gameObject.name, text);
            }
        }
    }
}

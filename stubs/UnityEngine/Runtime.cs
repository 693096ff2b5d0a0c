// Stand-ins for the engine's runtime services: Time, Input, Debug, Application, Screen,
// PlayerPrefs (kept in a file under Application.persistentDataPath) and Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance(float seconds)
        {
            frameCount++;
            unscaledDeltaTime = seconds;
            unscaledTime += seconds;
            deltaTime = seconds * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = deltaTime = unscaledTime = unscaledDeltaTime = 0f;
            timeScale = 1f;
        }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Menu = 319,
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        /// <summary>Stand-in only: the key reads as pressed during the next frame.</summary>
        public static void PressKey(KeyCode key)
        {
            down.Add(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        private static readonly List<Touch> began = new List<Touch>();

        /// <summary>Stand-in only: a tap reads as a touch that begins during the next frame.</summary>
        internal static void Touch(Vector2 position)
        {
            began.Add(new Touch { phase = TouchPhase.Began, position = position });
        }

        public static int touchCount
        {
            get { return began.Count; }
        }

        public static Touch[] touches
        {
            get { return began.ToArray(); }
        }

        internal static void EndFrame()
        {
            down.Clear();
            began.Clear();
        }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public enum LogType
    {
        Error,
        Assert,
        Warning,
        Log,
        Exception,
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Application.Report(Convert.ToString(message), LogType.Log);
        }

        public static void LogError(object message)
        {
            Application.Report(Convert.ToString(message), LogType.Error);
        }

        public static void LogError(object message, Object context)
        {
            // This stub ignores the context argument, whereas Unity uses it to link the message to
            // that object in the Console.
            LogError(message);
        }

        public static void LogException(Exception exception)
        {
            Application.Report(exception.ToString(), LogType.Exception);
        }
    }

    public enum RuntimePlatform
    {
        OSXPlayer = 1,
        WindowsPlayer = 2,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static void Report(string message, LogType type)
        {
            if (logMessageReceived != null)
            {
                // Listeners always get an empty stack trace here, whereas Unity passes one as far
                // as its stack trace settings allow.
                logMessageReceived(message, string.Empty, type);
            }
            if (type != LogType.Log)
            {
                Console.Error.WriteLine("[" + type + "] " + message);
            }
        }

        /// <summary>The folder named by the environment variable PLAYER_DATA, else one in the user's home.</summary>
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PLAYER_DATA");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".unity-player-data");
                }
                return path;
            }
        }

        public static RuntimePlatform platform
        {
            // This stub always reports Linux, whereas Unity reports the platform the player
            // actually runs on.
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static bool isPlaying
        {
            // This stub is always true, whereas Unity gives false in the editor outside play mode.
            get { return true; }
        }

        public static int targetFrameRate { get; set; } = -1;

        public static string version
        {
            // This stub returns a fixed string, whereas Unity returns the version set in the
            // project's player settings.
            get { return "1.0"; }
        }

        /// <summary>The language of the machine's culture.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                // Only these five languages are recognised here, and any other culture reads as
                // English, whereas Unity distinguishes many more languages.
                switch (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                case "ko": return SystemLanguage.Korean;
                case "ja": return SystemLanguage.Japanese;
                case "zh": return SystemLanguage.Chinese;
                case "es": return SystemLanguage.Spanish;
                case "de": return SystemLanguage.German;
                default: return SystemLanguage.English;
                }
            }
        }

        /// <summary>
        /// This stub does nothing, whereas Unity opens the address in the system's browser or
        /// handler.
        /// </summary>
        public static void OpenURL(string url)
        {
        }

        /// <summary>Asks the Player to build its scene again.</summary>
        public static void LoadLevel(int index)
        {
            Engine.LevelRequested = index;
        }

        public static void Quit()
        {
            Engine.QuitRequested = true;
        }
    }

    public static class PlayerPrefs
    {
        private static Dictionary<string, object> values;

        private static string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); }
        }

        private static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            string[] parts = line.Split('\t');
                            string key = Encoding.UTF8.GetString(Convert.FromBase64String(parts[1]));
                            switch (parts[0])
                            {
                            case "i": values[key] = int.Parse(parts[2]); break;
                            default: values[key] = Encoding.UTF8.GetString(Convert.FromBase64String(parts[2])); break;
                            }
                        }
                    }
                }
                return values;
            }
        }

        /// <summary>Stand-in only: forgets what is in memory, so the next read loads the file again.</summary>
        internal static void Reload()
        {
            values = null;
        }

        public static void Save()
        {
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in Values)
            {
                string key = Convert.ToBase64String(Encoding.UTF8.GetBytes(pair.Key));
                if (pair.Value is int i)
                {
                    text.Append("i\t").Append(key).Append('\t').Append(i).Append('\n');
                }
                else
                {
                    text.Append("s\t").Append(key).Append('\t').Append(Convert.ToBase64String(Encoding.UTF8.GetBytes((string)pair.Value))).Append('\n');
                }
            }
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, text.ToString());
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            Values.Remove(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
        }
    }

    public static class Resources
    {
        /// <summary>Stand-in only: the folder Resources.Load reads; PLAYER_RESOURCES, else ./Resources.</summary>
        public static string Root
        {
            get { return Environment.GetEnvironmentVariable("PLAYER_RESOURCES") ?? "Resources"; }
        }

        /// <summary>A file under the resources folder, named by its path without extension, as a TextAsset.</summary>
        public static Object Load(string path)
        {
            string dir = Path.GetDirectoryName(Path.Combine(Root, path));
            if (!Directory.Exists(dir))
            {
                return null;
            }
            foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
            {
                return new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object
        {
            // Load only ever makes TextAssets, so any T other than TextAsset or Object gives null
            // here, whereas Unity loads assets of any type.
            return Load(path) as T;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            // This stub loads at most the single file named by path, whereas Unity loads every
            // asset in the folder or file at that path.
            T one = Load<T>(path);
            return one != null ? new T[] { one } : new T[0];
        }

        /// <summary>MoonSharp's script loader reads the Lua files of the resources folder this way when it finds the engine.</summary>
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            return Array.FindAll(LoadAll<Object>(path), systemTypeInstance.IsInstanceOfType);
        }

        public static void UnloadUnusedAssets()
        {
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            return (T)CreateInstance(typeof(T));
        }

        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject instance = (ScriptableObject)Activator.CreateInstance(type, true);
            Engine.SendAsset(instance, "Awake");
            Engine.SendAsset(instance, "OnEnable");
            return instance;
        }
    }

    public class TextAsset : Object
    {
        private readonly byte[] data;

        public TextAsset() : this(new byte[0])
        {
        }

        /// <summary>Stand-in only: the engine makes text assets from files.</summary>
        public TextAsset(byte[] data)
        {
            this.data = data;
        }

        public byte[] bytes
        {
            get { return this.data; }
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(this.data); }
        }
    }

    public class Sprite : Object
    {
        public Rect rect;
        public Vector2 pivot;
    }

    public class AudioClip : Object
    {
    }

    public class Font : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }

        public AddComponentMenu(string menuName, int order)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DisallowMultipleComponent : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}

namespace UnityEngine.Serialization
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FormerlySerializedAsAttribute : Attribute
    {
        public FormerlySerializedAsAttribute(string oldName)
        {
        }
    }
}

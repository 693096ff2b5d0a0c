// Stand-in for the engine's UI layer (UnityEngine.UI, UnityEngine.EventSystems,
// UnityEngine.Events): widgets keep their values; the stand-in draws nothing. A click on a Button
// invokes onClick, as a tap on it would.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEditor.Events
{
    /// <summary>The editor's wiring of a scene's or prefab's events, which the Player does in code.</summary>
    public static class UnityEventTools
    {
        public static void AddPersistentListener(UnityEngine.Events.UnityEvent unityEvent, UnityEngine.Events.UnityAction call)
        {
            unityEvent.persistentCalls.Add(call);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
        public abstract void RemoveAllListeners();
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        // The calls wired in the scene or prefab: serialized, so copies keep them.
        [SerializeField]
        internal List<UnityAction> persistentCalls = new List<UnityAction>();

        public void AddListener(UnityAction call) { this.listeners.Add(call); }
        public void RemoveListener(UnityAction call) { this.listeners.Remove(call); }
        public override void RemoveAllListeners() { this.listeners.Clear(); }

        public void Invoke()
        {
            foreach (UnityAction listener in this.persistentCalls.Concat(this.listeners).ToArray())
            {
                listener();
            }
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0> : UnityEventBase
    {
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { this.listeners.Add(call); }
        public void RemoveListener(UnityAction<T0> call) { this.listeners.Remove(call); }
        public override void RemoveAllListeners() { this.listeners.Clear(); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> listener in this.listeners.ToArray())
            {
                listener(arg0);
            }
        }
    }

    [Serializable]
    public abstract class UnityEvent<T0, T1> : UnityEventBase
    {
        private readonly List<UnityAction<T0, T1>> listeners = new List<UnityAction<T0, T1>>();

        public void AddListener(UnityAction<T0, T1> call) { this.listeners.Add(call); }
        public void RemoveListener(UnityAction<T0, T1> call) { this.listeners.Remove(call); }
        public override void RemoveAllListeners() { this.listeners.Clear(); }

        public void Invoke(T0 arg0, T1 arg1)
        {
            foreach (UnityAction<T0, T1> listener in this.listeners.ToArray())
            {
                listener(arg0, arg1);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public Vector2 pressPosition;
        public Vector2 delta;
        public bool dragging;
        public GameObject pointerPress;
    }

    public class UIBehaviour : MonoBehaviour
    {
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        private void OnEnable()
        {
            current = this;
        }

        /// <summary>
        /// Stand-in only: a tap on the object, as the input system would send it: pointer down,
        /// up and click to each of its handlers. A disabled event system takes no input.
        /// </summary>
        public static void Tap(GameObject target)
        {
            if ((current != null && !current.isActiveAndEnabled) || !target.activeInHierarchy)
            {
                return;
            }
            Input.Touch(Vector2.zero);
            var data = new PointerEventData { pointerPress = target };
            foreach (IPointerDownHandler handler in target.GetComponents<IPointerDownHandler>())
            {
                handler.OnPointerDown(data);
            }
            foreach (IPointerUpHandler handler in target.GetComponents<IPointerUpHandler>())
            {
                handler.OnPointerUp(data);
            }
            foreach (IPointerClickHandler handler in target.GetComponents<IPointerClickHandler>())
            {
                if (!(handler is Behaviour b) || b.isActiveAndEnabled)
                {
                    handler.OnPointerClick(data);
                }
            }
        }

        /// <summary>
        /// Stand-in only: a drag over the object, as the input system would send it: pointer down,
        /// begin drag, one drag event a step, pointer up, click and end drag.
        /// </summary>
        public static void Drag(GameObject target, Vector2 step, int steps)
        {
            if ((current != null && !current.isActiveAndEnabled) || !target.activeInHierarchy)
            {
                return;
            }
            var data = new PointerEventData { pointerPress = target };
            foreach (IPointerDownHandler handler in target.GetComponents<IPointerDownHandler>())
            {
                handler.OnPointerDown(data);
            }
            data.dragging = true;
            foreach (IBeginDragHandler handler in target.GetComponents<IBeginDragHandler>())
            {
                handler.OnBeginDrag(data);
            }
            for (int i = 0; i < steps; i++)
            {
                data.delta = step;
                data.position += step;
                foreach (IDragHandler handler in target.GetComponents<IDragHandler>())
                {
                    handler.OnDrag(data);
                }
            }
            foreach (IPointerUpHandler handler in target.GetComponents<IPointerUpHandler>())
            {
                handler.OnPointerUp(data);
            }
            foreach (IPointerClickHandler handler in target.GetComponents<IPointerClickHandler>())
            {
                handler.OnPointerClick(data);
            }
            foreach (IEndDragHandler handler in target.GetComponents<IEndDragHandler>())
            {
                handler.OnEndDrag(data);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public interface ILayoutElement
    {
        float minWidth { get; }
        float preferredWidth { get; }
        float flexibleWidth { get; }
        float minHeight { get; }
        float preferredHeight { get; }
        float flexibleHeight { get; }
        int layoutPriority { get; }
        void CalculateLayoutInputHorizontal();
        void CalculateLayoutInputVertical();
    }

    public abstract class Graphic : UIBehaviour
    {
        private Color colorValue = Color.white;

        public virtual Color color
        {
            get { return this.colorValue; }
            set { this.colorValue = value; }
        }

        public RectTransform rectTransform
        {
            get { return (RectTransform)this.transform; }
        }
    }

    public abstract class MaskableGraphic : Graphic
    {
    }

    public class Text : MaskableGraphic, ILayoutElement
    {
        [SerializeField]
        private string m_Text = string.Empty;

        public Font font;
        public int fontSize = 14;

        public virtual string text
        {
            get { return this.m_Text; }
            set { this.m_Text = value ?? string.Empty; }
        }

        /// <summary>The text's extent: half the font size per character of its longest line.</summary>
        public float preferredWidth
        {
            get
            {
                int longest = 0;
                foreach (string line in this.m_Text.Split('\n'))
                {
                    longest = Math.Max(longest, line.Length);
                }
                return longest * this.fontSize * 0.5f;
            }
        }

        /// <summary>
        /// A fixed 1.2 font sizes per line, not measured from the font as Unity does: three lines
        /// at size 20 give 72.
        /// </summary>
        public float preferredHeight
        {
            get { return this.m_Text.Split('\n').Length * this.fontSize * 1.2f; }
        }

        public float minWidth { get { return 0f; } }
        public float flexibleWidth { get { return -1f; } }
        public float minHeight { get { return 0f; } }
        public float flexibleHeight { get { return -1f; } }
        public int layoutPriority { get { return 0; } }
        public void CalculateLayoutInputHorizontal() { }
        public void CalculateLayoutInputVertical() { }
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;

        /// <summary>
        /// Does nothing, unlike Unity, which resizes the rect to the sprite's pixel size.
        /// </summary>
        public void SetNativeSize()
        {
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture;
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable]
        public class ButtonClickedEvent : Events.UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            // Enclosing CanvasGroup settings are not consulted, while Unity also blocks the click
            // when an enclosing group has interactable false.
            if (this.isActiveAndEnabled && this.interactable)
            {
                this.onClick.Invoke();
            }
        }
    }

    public class Toggle : Selectable
    {
        /// <summary>
        /// A plain field: setting it fires no event and informs no toggle group, unlike Unity's
        /// isOn property.
        /// </summary>
        public bool isOn;
    }

    public class Slider : Selectable
    {
        /// <summary>
        /// Plain fields: changing the range leaves the stored value unclamped, whereas Unity's
        /// setters clamp it again.
        /// </summary>
        public float minValue;
        public float maxValue = 1f;
        [SerializeField]
        private float m_Value;

        public float value
        {
            get { return this.m_Value; }
            set { this.m_Value = Mathf.Clamp(this.wholeNumbers ? Mathf.Round(value) : value, this.minValue, this.maxValue); }
        }

        public bool wholeNumbers;

        public float normalizedValue
        {
            get { return this.maxValue == this.minValue ? 0f : (this.value - this.minValue) / (this.maxValue - this.minValue); }
            set { this.value = this.minValue + (this.maxValue - this.minValue) * value; }
        }
    }

    public class InputField : Selectable
    {
        [Serializable]
        public class SubmitEvent : Events.UnityEvent<string>
        {
        }

        public string text = string.Empty;
        public SubmitEvent onEndEdit = new SubmitEvent();

        /// <summary>
        /// Does nothing, unlike Unity, which focuses the field for typing.
        /// </summary>
        public void ActivateInputField()
        {
        }
    }
}

namespace UnityEngine
{
    public sealed class CanvasGroup : Component
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }

    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera;
        public float scaleFactor = 1f;

        public bool isRootCanvas
        {
            get { return this.transform.parent == null || this.transform.parent.GetComponentInParent<Canvas>() == null; }
        }
    }

    public sealed class Camera : Behaviour
    {
        public float aspect = 720f / 1280f;
        public int cullingMask = -1;

        public static Camera main
        {
            // Returns any camera found, unlike Unity, which returns the first enabled camera
            // tagged MainCamera and null when there is none.
            get { return FindObjectOfType<Camera>(); }
        }

        public static Camera current
        {
            // Same as main here; in Unity this is the camera now rendering, and null outside
            // rendering.
            get { return main; }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // Maps through the camera's transform only, with no projection or screen size, unlike
            // Unity.
            return this.transform.TransformPoint(position);
        }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public float volume = 1f;
        public bool loop;

        public bool isPlaying { get; private set; }

        public float time { get; set; }

        public Color startColor { get; set; }

        /// <summary>
        /// isPlaying stays true until Stop or Pause and time never advances; in Unity it turns
        /// false when a non-looping clip ends.
        /// </summary>
        public void Play() { this.isPlaying = true; }
        public void Stop() { this.isPlaying = false; }
        public void Pause() { this.isPlaying = false; }
        public void UnPause() { this.isPlaying = true; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool isStopped { get { return !this.isPlaying && !this.isPaused; } }
        public bool isPaused { get; private set; }

        public float time { get; set; }

        public Color startColor { get; set; }

        public void Play() { this.isPlaying = true; this.isPaused = false; }
        public void Stop() { this.isPlaying = false; this.isPaused = false; }
        public void Pause() { this.isPlaying = false; this.isPaused = true; }
    }

    public struct Keyframe
    {
        public float time;
        public float value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    /// <summary>A curve through its keys, read with straight lines between them.</summary>
    [Serializable]
    public sealed class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve()
            : this(new Keyframe[0])
        {
        }

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        public float Evaluate(float time)
        {
            if (this.keys == null || this.keys.Length == 0)
            {
                return 0f;
            }
            if (time <= this.keys[0].time)
            {
                return this.keys[0].value;
            }
            for (int i = 1; i < this.keys.Length; i++)
            {
                if (time <= this.keys[i].time)
                {
                    Keyframe a = this.keys[i - 1];
                    Keyframe b = this.keys[i];
                    // Unity evaluates a Hermite curve from each key's tangents; here the value is
                    // linear: keys (0,0) and (2,10) at time 0.5 give 2.5.
                    return Mathf.Lerp(a.value, b.value, (time - a.time) / (b.time - a.time));
                }
            }
            return this.keys[this.keys.Length - 1].value;
        }
    }

    /// <summary>
    /// A bundle is a folder of files here; the Player's loader turns a folder's files into the
    /// assets the bundle build would have made, keyed by asset name.
    /// </summary>
    public sealed class AssetBundle : Object
    {
        private readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>Stand-in only: the assets of a bundle folder, set by the Player.</summary>
        public static Func<string, IDictionary<string, Object>> Loader;

        /// <summary>Null when the folder does not exist, as a bundle that cannot be read.</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            if (Loader == null || !System.IO.Directory.Exists(path))
            {
                return null;
            }
            var bundle = new AssetBundle { name = System.IO.Path.GetFileName(path) };
            foreach (KeyValuePair<string, Object> asset in Loader(path))
            {
                bundle.assets[asset.Key] = asset.Value;
            }
            return bundle;
        }

        public Object LoadAsset(string name, Type type)
        {
            return this.assets.TryGetValue(name, out Object asset) && type.IsInstanceOfType(asset) ? asset : null;
        }

        public T[] LoadAllAssets<T>() where T : Object
        {
            return this.assets.Values.OfType<T>().ToArray();
        }

        /// <summary>
        /// Does nothing here; Unity frees the bundle, and with true also the assets loaded from it.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed values here, never updated; Unity reports the current display's size.
        /// </summary>
        public static int width = 720;
        public static int height = 1280;
        public static bool fullScreen;
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 extents;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.extents = size * 0.5f;
        }

        public Vector3 size
        {
            get { return this.extents * 2f; }
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>The box around the rects of the transform's children, in its own space.</summary>
        public static Bounds CalculateRelativeRectTransformBounds(Transform root)
        {
            bool any = false;
            Vector2 min = Vector2.zero;
            Vector2 max = Vector2.zero;
            foreach (RectTransform child in root.GetComponentsInChildren<RectTransform>())
            {
                if (ReferenceEquals(child, root))
                {
                    continue;
                }
                Rect r = child.rect;
                Vector3 a = root.InverseTransformPoint(child.TransformPoint(new Vector3(r.xMin, r.yMin, 0f)));
                Vector3 b = root.InverseTransformPoint(child.TransformPoint(new Vector3(r.xMax, r.yMax, 0f)));
                Vector2 lo = new Vector2(Math.Min(a.x, b.x), Math.Min(a.y, b.y));
                Vector2 hi = new Vector2(Math.Max(a.x, b.x), Math.Max(a.y, b.y));
                min = any ? new Vector2(Math.Min(min.x, lo.x), Math.Min(min.y, lo.y)) : lo;
                max = any ? new Vector2(Math.Max(max.x, hi.x), Math.Max(max.y, hi.y)) : hi;
                any = true;
            }
            return new Bounds((Vector3)((min + max) * 0.5f), (Vector3)(max - min));
        }
    }

    public enum SystemLanguage
    {
        Chinese = 6,
        English = 10,
        German = 15,
        Japanese = 22,
        Korean = 23,
        Spanish = 34,
        ChineseSimplified = 40,
        ChineseTraditional = 41,
        Unknown = 42,
    }
}

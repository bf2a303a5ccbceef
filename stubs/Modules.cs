// Stand-in for the Unity engine: input, camera, physics queries, PlayerPrefs, rendering and sound
// placeholders, and the attributes. Art and sound are blank: nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.All)] public class SerializeField : Attribute { }
    public class HideInInspector : Attribute { }
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    public class CreateAssetMenuAttribute : Attribute { }

    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        /// <summary>
        /// Only the left button (0) can ever be down here, and only during the single frame run by
        /// Engine.Click; Unity also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.mouseDown;
    }

    public static class Screen
    {
        /// <summary>
        /// The screen size is fixed at 1920 by 1080, unlike Unity, which reports the actual window
        /// size.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Transform transform { get; internal set; }
    }

    /// <summary>An orthographic camera looking along +z.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public static Camera main =>
            Engine.Objects.Where(o => o.CompareTag("MainCamera")).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        Vector3 Half => new Vector3(orthographicSize * Screen.width / Screen.height, orthographicSize, 0);

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position, h = Half;
            return new Vector3((p.x - c.x + h.x) / (2 * h.x) * Screen.width, (p.y - c.y + h.y) / (2 * h.y) * Screen.height, p.z - c.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            Vector3 c = transform.position, h = Half;
            return new Vector3(c.x + (s.x / Screen.width * 2 - 1) * h.x, c.y + (s.y / Screen.height * 2 - 1) * h.y, c.z + s.z);
        }

        public Ray ScreenPointToRay(Vector3 s) => new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0.3f)), Vector3.forward);
    }

    public class Collider : Component
    {
    }

    /// <summary>An axis-aligned box, centred on its object and scaled with it.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public static class Physics
    {
        // The nearest box under the ray (the ray runs along +z, as from the orthographic camera).
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            BoxCollider best = Engine.Objects.Select(o => o.GetComponent<BoxCollider>()).Where(b => b != null)
                .Where(b => Math.Abs(ray.origin.x - b.transform.position.x) <= b.size.x * b.transform.lossyScale.x / 2
                         && Math.Abs(ray.origin.y - b.transform.position.y) <= b.size.y * b.transform.lossyScale.y / 2
                         && b.transform.position.z - ray.origin.z <= maxDistance && b.transform.position.z >= ray.origin.z)
                .OrderBy(b => b.transform.position.z).FirstOrDefault();
            hit = new RaycastHit { transform = best?.transform };
            return best != null;
        }
    }

    public class Collider2D : Behaviour
    {
        /// <summary>
        /// Only two CircleCollider2D ever overlap here; any other pair of 2D shapes never meets,
        /// unlike Unity.
        /// </summary>
        internal virtual bool Overlaps(Collider2D other) => false;
    }

    /// <summary>A circle on the xy plane, centred on its object; the radius scales with the object.</summary>
    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        float WorldRadius => radius * Math.Abs(transform.lossyScale.x);

        internal override bool Overlaps(Collider2D other) => other is CircleCollider2D c &&
            ((Vector2)transform.position - (Vector3)(Vector2)c.transform.position).magnitude <= WorldRadius + c.WorldRadius;
    }

    /// <summary>Kept in memory; written to a text file (one key a line) by Save and on quit, after every
    /// OnApplicationQuit, so that the values survive a restart and an ended run loses only its own changes.</summary>
    public static class PlayerPrefs
    {
        static string path = "playerprefs.txt";
        static Dictionary<string, object> values;

        public static string FilePath { get => path; set { path = value; values = null; } }

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(path))
                    foreach (string[] f in File.ReadAllLines(path).Select(l => l.Split('\t')).Where(f => f.Length == 3))
                        values[f[0]] = f[1] == "i" ? int.Parse(f[2], CultureInfo.InvariantCulture)
                            : f[1] == "f" ? float.Parse(f[2], CultureInfo.InvariantCulture) : (object)f[2];
                return values;
            }
        }

        static void Set(string key, object value) => Values[key] = value;

        public static void Save() => File.WriteAllLines(path, Values.Select(p =>
            $"{p.Key}\t{(p.Value is int ? "i" : p.Value is float ? "f" : "s")}\t{Convert.ToString(p.Value, CultureInfo.InvariantCulture)}"));

        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void DeleteKey(string key) => Values.Remove(key);
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        /// <summary>
        /// Stores any name and plays no animation; Unity warns when the parameter does not exist in
        /// the controller.
        /// </summary>
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }

    public class AudioClip : Object
    {
    }

    /// <summary>Plays nothing; it records what it was asked to play.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public readonly List<AudioClip> played = new List<AudioClip>();
        public void Play() => played.Add(clip);
        public void PlayOneShot(AudioClip oneShot) => played.Add(oneShot);
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
        /// <summary>
        /// Always returns true and accepts any name, unlike Unity, which returns false for a
        /// parameter that is not exposed.
        /// </summary>
        public bool SetFloat(string name, float value)
        {
            parameters[name] = value;
            return true;
        }
        public bool GetFloat(string name, out float value) => parameters.TryGetValue(name, out value);
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action listeners;
        public void AddListener(Action call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }

    public class UnityEvent<T>
    {
        Action<T> listeners;
        public void AddListener(Action<T> call) => listeners += call;
        public void Invoke(T value) => listeners?.Invoke(value);
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(0, 0, 0);
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public Image image => GetComponent<Image>();
        /// <summary>
        /// Engine.Click does not press buttons, so onClick fires only when code calls Invoke,
        /// unlike Unity, where the event system fires it for a click on the button.
        /// </summary>
        public UnityEvent onClick = new UnityEvent();
    }

    /// <summary>The value stays between minValue and maxValue; onValueChanged fires when it changes.</summary>
    public class Slider : Behaviour
    {
        public float minValue, maxValue = 1;
        [SerializeField] float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        public float value
        {
            get => current;
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Toggle : Behaviour
    {
        [SerializeField] bool on;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public bool isOn
        {
            get => on;
            set
            {
                if (value == on) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace TMPro
{
    using UnityEngine;

    public class TextMeshProUGUI : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
        public float fontSize = 36;
    }
}

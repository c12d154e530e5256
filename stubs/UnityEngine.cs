// Stand-in for the Unity 4 engine (namespace UnityEngine), written from what the game's scripts call.
// It is not Unity: no renderer, sound device or physics engine. A host registers scene builders,
// loads scenes and runs fixed frames (Host); GUI records the controls each frame draws.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Copies the original's whole GameObject into the scene at position and returns the copy of
        // what it was handed (the rotation is not kept: nothing here is turned).
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var handed = original as Component;
            var source = handed != null ? handed.gameObject : (GameObject)original;
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.components.Clear();
            foreach (var c in source.components)
            {
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            copy.transform = copy.GetComponent<Transform>();
            copy.transform.position = position;
            Host.Wake(copy);
            return handed != null ? copy.components[source.components.IndexOf(handed)] : copy;
        }

        /// <summary>
        /// Only a GameObject can be passed here, while Unity's Destroy also takes a component. As
        /// in Unity, the object stays until the end of the frame, when Frame drops it from the
        /// scene along with its coroutines and invokes.
        /// </summary>
        public static void Destroy(Object obj) { Host.destroyed.Add((GameObject)obj); }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        public readonly List<Component> components = new List<Component>();
        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

        // A GameObject joins the loaded scene; a prefab (inScene false) is a template kept outside it.
        public GameObject(string name, bool inScene = true)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene) Host.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Host.Routine { owner = this, body = routine };
            if (Host.Advance(r)) Host.routines.Add(r);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.invokes.Add(new Host.Routine { owner = this, method = methodName, due = Host.frame + Host.Frames(time), rate = Host.Frames(repeatRate) });
        }

        public void CancelInvoke(string methodName) { Host.invokes.RemoveAll(i => i.owner == this && i.method == methodName); }

        public static void print(object message) { Debug.Log(message); }
    }

    // A world position and an optional parent whose moves the child follows.
    public class Transform : Component
    {
        public Transform parent;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 eulerAngles;
        Vector3 local;

        public Vector3 position
        {
            get { return parent == null ? local : parent.position + local; }
            set { local = parent == null ? value : value - parent.position; }
        }

        // No transform that the scenes hand in is turned, so relativeTo's axes are the world's.
        public void Translate(float x, float y, float z, Transform relativeTo) { position = position + new Vector3(x, y, z); }

        public void Rotate(Vector3 eulers, Space relativeTo) { eulerAngles = eulerAngles + eulers; }
    }

    public class Rigidbody : Component { public Vector3 velocity; }
    public class Collider : Component { }
    public class ParticleSystem : Component { }
    public class GUIText : Component { public string text = ""; public bool enabled = true; }
    public class AudioClip : Object { public float length; }

    // The sound device is not rebuilt: Play logs the clip that it plays.
    public class AudioSource : Component
    {
        public AudioClip clip;
        public void Play() { Debug.Log("Playing " + clip.name); }
    }

    public class GUIStyle { public string name; }
    /// <summary>
    /// Every name gives a fresh style that holds nothing but the name; Unity looks the style up
    /// among the skin's styles.
    /// </summary>
    public class GUISkin : Object { public GUIStyle GetStyle(string styleName) { return new GUIStyle { name = styleName }; } }

    public struct Color
    {
        public float r, g, b;
        public static readonly Color black = new Color(), red = new Color { r = 1 };
    }

    public enum TextureFormat { RGB24 }
    public enum ScaleMode { StretchToFill }
    public enum Space { Self }
    public enum KeyCode { None, Return, UpArrow, DownArrow, Tab, Space }
    public enum EventType { Repaint, KeyDown }

    public class Texture2D : Object
    {
        public readonly int width, height;
        readonly Color[] pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }

        // Unity uploads the pixels to the graphics card here; no renderer is rebuilt.
        public void Apply() { }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 up = new Vector3(0, 1, 0);

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Math.Clamp(t, 0f, 1f); }

        public static Vector3 ClampMagnitude(Vector3 vector, float maxLength)
        {
            var length = vector.magnitude;
            return length > maxLength ? vector * (maxLength / length) : vector;
        }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Quaternion { public static readonly Quaternion identity = new Quaternion(); }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

        public bool Contains(Vector3 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
    }

    public class Event
    {
        public EventType type;
        public KeyCode keyCode;
        public static Event current = new Event();
    }

    // Records each control drawn in the frame's GUI pass for the host to show.
    public static class GUI
    {
        public class Control { public string kind, text, name; public Rect rect; }

        // The last pass's controls, their rects in screen coordinates (origin at the top left).
        public static readonly List<Control> drawn = new List<Control>();
        public static string focused;
        static string nextName;
        static Vector3 offset;
        static readonly Stack<Vector3> groups = new Stack<Vector3>();
        static GUISkin current = new GUISkin();

        public static GUISkin skin { get { return current; } set { current = value ?? new GUISkin(); } }

        internal static void Begin()
        {
            drawn.Clear();
            nextName = null;
            offset = new Vector3();
            Event.current = new Event { type = Input.key == KeyCode.None ? EventType.Repaint : EventType.KeyDown, keyCode = Input.key };
        }

        static Control Draw(string kind, Rect r, string text)
        {
            var c = new Control { kind = kind, text = text, name = nextName, rect = new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height) };
            nextName = null;
            drawn.Add(c);
            return c;
        }

        public static void Label(Rect position, string text, GUIStyle style) { Draw("label", position, text); }

        public static bool Button(Rect position, string text) { return Button(position, text, null); }

        /// <summary>
        /// Returns true on the frame of the click when the flipped mouse position lies in the rect,
        /// whereas Unity's button reports its click when the mouse is released.
        /// </summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            var c = Draw("button", position, text);
            return Input.GetMouseButtonDown(0) && c.rect.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
        }

        /// <summary>
        /// The focused named field takes the whole typed text at once, whereas Unity edits the
        /// field key by key.
        /// </summary>
        public static string TextField(Rect position, string text)
        {
            var c = Draw("field", position, text);
            if (Input.typed != null && c.name != null && c.name == focused) c.text = Input.typed;
            return c.text;
        }

        public static void SetNextControlName(string name) { nextName = name; }
        public static void FocusControl(string name) { focused = name; }
        public static void BeginGroup(Rect position) { groups.Push(offset); offset = offset + new Vector3(position.x, position.y, 0); }
        public static void EndGroup() { offset = groups.Pop(); }
        public static void DrawTexture(Rect position, Texture2D image, ScaleMode scaleMode) { Draw("texture", position, null); }
    }

    // What the host sets for one frame: axes and buttons by name, the key gone down, a left click
    // with its position (origin at the bottom left) and the text typed.
    public static class Input
    {
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static KeyCode key;
        public static bool click;
        public static Vector3 mousePosition;
        public static string typed;

        /// <summary>
        /// Returns this frame's set value at once, and 0 for any name not set; Unity smooths
        /// keyboard axes over frames and throws for an axis that is not set up.
        /// </summary>
        public static float GetAxis(string axisName) { float value; return axes.TryGetValue(axisName, out value) ? value : 0; }
        public static bool GetButton(string buttonName) { return GetAxis(buttonName) != 0; }
        public static bool GetButtonDown(string buttonName) { return GetButton(buttonName) && !held.Contains(buttonName); }
        public static bool GetKeyDown(KeyCode code) { return code == key; }
        public static bool GetKeyDown(string name) { return GetKeyDown(name == "up" ? KeyCode.UpArrow : name == "down" ? KeyCode.DownArrow : Enum.Parse<KeyCode>(name, true)); }
        public static bool GetMouseButtonDown(int button) { return button == 0 && click; }

        // The buttons that were down in the last frame.
        static readonly HashSet<string> held = new HashSet<string>();

        internal static void Clear() { held.Clear(); held.UnionWith(axes.Where(a => a.Value != 0).Select(a => a.Key)); axes.Clear(); key = KeyCode.None; click = false; typed = null; }
    }

    public struct Resolution { public int width, height; }

    public static class Screen
    {
        public static int width = 800, height = 600;
        public static bool fullScreen, showCursor = true;
        // The stand-in monitor's.
        public static Resolution currentResolution = new Resolution { width = 1920, height = 1080 };

        /// <summary>
        /// Takes effect at once, whereas Unity switches the resolution only when the current frame
        /// ends.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; fullScreen = fullscreen; }
    }

    public static class Application
    {
        public static void LoadLevel(string name) { Host.pending = name; }
        public static void Quit() { Host.quit = true; }
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime stays at the fixed step in Update too, whereas Unity's varies with the frame
        /// rate outside FixedUpdate.
        /// </summary>
        public static float deltaTime = Host.step, time;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // The host's side: scene builders by name, the loaded scene's objects, and the frame loop.
    public static class Host
    {
        public const float step = 0.02f;
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string level, pending;
        public static bool quit;
        public static int frame;

        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public string method; public int due, rate; }
        internal static readonly List<Routine> routines = new List<Routine>(), invokes = new List<Routine>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal static int Frames(float seconds) { return Math.Max(1, (int)Math.Ceiling(seconds / step - 0.001)); }

        // Runs a coroutine up to its next yield; false once it has ended.
        internal static bool Advance(Routine r)
        {
            if (!r.body.MoveNext()) return false;
            var wait = r.body.Current as WaitForSeconds;
            r.due = frame + (wait == null ? 1 : Frames(wait.seconds));
            return true;
        }

        // Calls the message by name on one script, public or not, if it has it.
        static object Send(MonoBehaviour b, string message, object[] args)
        {
            MethodInfo m;
            if (!methods.TryGetValue((b.GetType(), message), out m))
                methods[(b.GetType(), message)] = m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m == null ? null : m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        public static void Message(GameObject go, string message, params object[] args)
        {
            foreach (var b in go.components.OfType<MonoBehaviour>()) Send(b, message, args);
        }

        internal static void Wake(GameObject go)
        {
            Message(go, "Awake");
            Message(go, "Main");
        }

        static void Load()
        {
            var name = scenes.Keys.FirstOrDefault(k => scenes.Comparer.Equals(k, pending));
            if (name == null) Debug.Log("No scene named " + pending);
            pending = null;
            if (name == null) return;
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            destroyed.Clear();
            GUI.focused = null;
            level = name;
            scenes[name]();
            foreach (var go in objects.ToList()) Wake(go);
        }

        public static void Frame()
        {
            if (pending != null) Load();
            frame++;
            Time.time = frame * step;
            var scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in scripts.Where(b => !b.started))
            {
                b.started = true;
                var routine = Send(b, "Start", null) as IEnumerator;
                if (routine != null) b.StartCoroutine(routine);
            }
            foreach (var b in scripts) Send(b, "FixedUpdate", null);
            // No collisions are computed, so triggers reach scripts only through Message.
            foreach (var body in objects.Select(o => o.rigidbody).Where(r => r != null))
            {
                body.velocity.y -= 9.81f * step;
                body.transform.position = body.transform.position + body.velocity * step;
            }
            foreach (var b in scripts) Send(b, "Update", null);
            foreach (var r in routines.ToList()) if (r.due <= frame && !Advance(r)) routines.Remove(r);
            foreach (var i in invokes.ToList())
                if (i.due <= frame && invokes.Contains(i)) { i.due += i.rate; Send(i.owner, i.method, null); }
            GUI.Begin();
            // OnGUI runs once a frame with a single event, Repaint or KeyDown, whereas Unity calls
            // it several times a frame, once per event.
            foreach (var b in scripts) Send(b, "OnGUI", null);
            foreach (var go in destroyed)
            {
                objects.Remove(go);
                routines.RemoveAll(r => r.owner.gameObject == go);
                invokes.RemoveAll(r => r.owner.gameObject == go);
            }
            destroyed.Clear();
            Input.Clear();
        }
    }
}

// Stand-in for UnityScript's runtime class UnityScript.Lang.Array: only what the game's scripts call.
namespace UnityScript.Lang
{
    public class Array
    {
        readonly object[] items;

        public Array(params object[] items) { this.items = items; }

        public object this[int index] { get { return items[index]; } }
        public int length { get { return items.Length; } }

        public static implicit operator Array(System.Array array)
        {
            var items = new object[array.Length];
            array.CopyTo(items, 0);
            return new Array(items);
        }
    }
}

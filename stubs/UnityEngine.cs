// Plain stand-in for the Unity engine (namespace UnityEngine): only the members this game's
// scripts use, doing what Unity does with them; no physics, rendering or sound. The player loop
// that Unity runs is in PlayerLoop.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        internal virtual bool gone => destroyed;
        public virtual string name { get; set; }

        /// <summary>False when null or destroyed, as Unity's objects are.</summary>
        public static implicit operator bool(Object o) => o != null && !o.gone;

        public static void Destroy(Object o) => PlayerLoop.MarkForDestroy(o);

        /// <summary>
        /// Keeps the whole root hierarchy of whatever object is given, child or not. Unity keeps
        /// only root objects, and when given a child it warns and keeps nothing.
        /// </summary>
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o as GameObject ?? ((Component)o).gameObject;
            go.transform.root.gameObject.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            PlayerLoop.Live().SelectMany(go => go.components.OfType<T>()).ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            PlayerLoop.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            PlayerLoop.ActiveChanged(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            if (activeInHierarchy) PlayerLoop.AwakeNow(c);
            return c;
        }

        public static GameObject Find(string name) => PlayerLoop.Live().FirstOrDefault(go => go.name == name);
        public static GameObject FindWithTag(string tag) => PlayerLoop.Live().FirstOrDefault(go => go.tag == tag);
        public static GameObject FindGameObjectWithTag(string tag) => FindWithTag(tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal override bool gone => destroyed || gameObject.destroyed;
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.StartRoutine(this, routine, false);

        public Coroutine StartCoroutine(string methodName, object value) =>
            StartCoroutine((IEnumerator)PlayerLoop.Method(GetType(), methodName).Invoke(this, new[] { value }));

        public void StopAllCoroutines() => PlayerLoop.StopRoutines(this, false);

        public void Invoke(string methodName, float time) => PlayerLoop.StartRoutine(this, InvokeAfter(methodName, time), true);

        IEnumerator InvokeAfter(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            PlayerLoop.Call(this, methodName);
        }

        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>Positions are world positions; the parent only orders the hierarchy.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
        public Vector3 forward => rotation * Vector3.forward;
        public Transform root => parent == null ? this : parent.root;
        public int childCount => children.Count;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
            return children[index];
        }

        public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);
        public void Translate(float x, float y, float z) => position += rotation * new Vector3(x, y, z);
        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.magnitude == 0) return;
            rotation = Quaternion.Euler(-Mathf.Asin(d.y / d.magnitude) * Mathf.Rad2Deg, Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

        public static float Angle(Vector3 from, Vector3 to)
        {
            float m = from.magnitude * to.magnitude;
            if (m == 0) return 0;
            return (float)Math.Acos(Mathf.Clamp((from.x * to.x + from.y * to.y + from.z * to.z) / m, -1, 1)) * Mathf.Rad2Deg;
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float m = d.magnitude;
            return m <= maxDistanceDelta || m == 0 ? target : current + d / m * maxDistanceDelta;
        }

        public override string ToString() => FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    }

    /// <summary>Keeps Euler angles; applied to a vector in Unity's order: z, then x, then y.</summary>
    public struct Quaternion
    {
        Vector3 euler;
        /// <summary>
        /// Gives back the angles as set, each wrapped into [0, 360). Unity goes through a true
        /// quaternion and can return another equivalent triple, such as (80, 180, 180) for
        /// Euler(100, 0, 0).
        /// </summary>
        public Vector3 eulerAngles => euler;

        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion { euler = new Vector3(Mathf.Repeat(x, 360), Mathf.Repeat(y, 360), Mathf.Repeat(z, 360)) };

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            float r = Mathf.Deg2Rad, cz = Mathf.Cos(q.euler.z * r), sz = Mathf.Sin(q.euler.z * r);
            float cx = Mathf.Cos(q.euler.x * r), sx = Mathf.Sin(q.euler.x * r);
            float cy = Mathf.Cos(q.euler.y * r), sy = Mathf.Sin(q.euler.y * r);
            v = new Vector3(v.x * cz - v.y * sz, v.x * sz + v.y * cz, v.z);
            v = new Vector3(v.x, v.y * cx - v.z * sx, v.y * sx + v.z * cx);
            return new Vector3(v.x * cy + v.z * sy, v.y, -v.x * sy + v.z * cy);
        }
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);
        public static float Sin(float f) => (float)Math.Sin(f);
        public static float Cos(float f) => (float)Math.Cos(f);
        public static float Asin(float f) => (float)Math.Asin(f);
        public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
        public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
        public static float Repeat(float t, float length) => t - (float)Math.Floor(t / length) * length;
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);

        public static float LerpAngle(float a, float b, float t)
        {
            float delta = Repeat(b - a, 360);
            return a + (delta > 180 ? delta - 360 : delta) * Clamp(t, 0, 1);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public class Material : Object { }
    public class AudioClip : Object { }
    public class Canvas : Behaviour { }
    public class Collider : Component { }

    public class MeshRenderer : Component
    {
        public Material material;
        public bool enabled = true;
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public void PlayOneShot(AudioClip clip) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    /// <summary>What a script is told of a contact: the other object.</summary>
    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public struct Ray { }
    public struct RaycastHit { }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Color ambientLight;
    }

    public static class Handheld
    {
        public static void Vibrate() { }
    }

    public class AndroidJavaObject
    {
        public T CallStatic<T>(string methodName, params object[] args) => throw new NotSupportedException("Android only");
        public void Call(string methodName, params object[] args) => throw new NotSupportedException("Android only");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    public enum KeyCode { Escape = 27 }
    public enum RuntimePlatform { LinuxPlayer = 13, Android = 11 }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction { }

    /// <summary>Counts scaled time, so it stands still while Time.timeScale is 0.</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    /// <summary>Kept in memory only.</summary>
    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>();
        public static int GetInt(string key) => ints.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
        /// <summary>Stand-in only: what is saved, for the host's screen.</summary>
        public static IEnumerable<KeyValuePair<string, int>> All => ints;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; } = -1;
        public static string loadedLevelName { get; internal set; } = "";
        /// <summary>
        /// Always LinuxPlayer in this stub, where Unity reports the platform the player actually
        /// runs on.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static void LoadLevel(string name) => PlayerLoop.RequestLoad(PlayerLoop.SceneIndex(name));
        public static void LoadLevel(int index) => PlayerLoop.RequestLoad(index);
        /// <summary>No browser here: prints the address.</summary>
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
        public static void Quit() => PlayerLoop.quitRequested = true;
    }

    /// <summary>The host sets what the player does; keys last one frame.</summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        public static Vector3 acceleration { get; set; }
        public static Vector3 mousePosition { get; set; }
        public static bool mouseHeld;
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        /// <summary>
        /// Only button 0 can be held in this stub. Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
        public static void PressKey(KeyCode key) => down.Add(key);
        public static void ReleaseKey(KeyCode key) => up.Add(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

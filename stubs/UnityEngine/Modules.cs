// Stand-in for the Unity modules the scripts call: time, screen, input, 2D physics, rendering,
// audio, animation, PlayerPrefs, Application and the Android bridge. Each records what a host
// needs to see; nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 unless the host sets them, where Unity reports the real screen.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Resources
    {
        public static void UnloadUnusedAssets() { }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        static Touch[] current = new Touch[0];
        public static Vector3 mousePosition;
        public static Touch[] touches { get { return current; } }
        public static int touchCount { get { return current.Length; } }

        public static Touch GetTouch(int index)
        {
            if (index >= current.Length) throw new ArgumentException("Index out of bounds.");
            return current[index];
        }

        /// <summary>The host's finger: one touch at its position, or none.</summary>
        public static void set_touch(Touch? touch)
        {
            current = touch.HasValue ? new[] { touch.Value } : new Touch[0];
            if (touch.HasValue) mousePosition = touch.Value.position;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Hands the point back unchanged, unlike Unity, which maps screen pixels through the
        /// camera's projection.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        /// <summary>The last-made enabled box of a live object that holds the point; else no collider.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            RaycastHit2D hit = new RaycastHit2D();
            foreach (GameObject go in Engine.objects)
            {
                if (!go.activeInHierarchy) continue;
                BoxCollider2D box = go.GetComponent<BoxCollider2D>();
                if (box == null || !box.enabled) continue;
                Vector2 centre = go.transform.position;
                // Direction, rotation and scale are ignored: only the point is tested against the
                // box, where Unity casts a ray along the direction and reports the first collider
                // hit.
                if (Math.Abs(origin.x - centre.x) <= box.size.x / 2 && Math.Abs(origin.y - centre.y) <= box.size.y / 2)
                    hit.collider = box;
            }
            return hit;
        }
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public float mass = 1;
        public Vector2 velocity;
        /// <summary>
        /// Velocity changes at once by force times Time.deltaTime over mass, for example a force of
        /// 10 with deltaTime 0.02 and mass 1 adds 0.2; Unity instead applies the force at its next
        /// physics step.
        /// </summary>
        public void AddForce(Vector2 force) { velocity = velocity + force * (Time.deltaTime / mass); }
    }

    /// <summary>A blank placeholder for an image asset.</summary>
    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public int sortingOrder;
    }

    /// <summary>A blank placeholder for a sound asset.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioListener : Behaviour { }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public float volume = 1;
        public AudioClip clip;

        public void Play() { Engine.record("music " + (clip == null ? "none" : clip.name) + (mute ? " (muted)" : "")); }
        public void Stop() { Engine.record("music stopped"); }
        public void PlayOneShot(AudioClip sound) { Engine.record("sound " + (sound == null ? "none" : sound.name) + (mute ? " (muted)" : "")); }
    }

    public class Animator : Behaviour
    {
        /// <summary>Triggers set and not yet taken by the host's animation stand-in.</summary>
        public readonly List<string> triggers = new List<string>();
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        /// <summary>
        /// A second SetTrigger adds a second entry here; in Unity a trigger is one flag.
        /// </summary>
        public void SetTrigger(string name) { triggers.Add(name); }
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }

        internal override Component copy_to(GameObject go) { return new Animator { gameObject = go }; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        /// <summary>Keeps the values in this file from now on, loading what it already holds; null keeps them in memory.</summary>
        public static void keep_in_file(string path)
        {
            file = path;
            if (path == null) return;
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                if (parts[1] == "int") values[parts[0]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
                else values[parts[0]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
            }
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static float GetFloat(string key) { return GetFloat(key, 0); }
        public static float GetFloat(string key, float defaultValue) { return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; save(); }
        public static void SetFloat(string key, float value) { values[key] = value; save(); }

        public static void DeleteAll()
        {
            values.Clear();
            save();
        }

        static void save()
        {
            if (file == null) return;
            List<string> lines = new List<string>();
            foreach (var pair in values)
                lines.Add(pair.Key + "\t" + (pair.Value is int ? "int" : "float") + "\t" + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
            File.WriteAllLines(file, lines);
        }
    }

    public static class Application
    {
        public static string identifier = "com.example.burgershop";
        public static bool quit_requested;

        public static void OpenURL(string url) { Engine.record("url " + url); }

        public static void Quit()
        {
            quit_requested = true;
            Engine.record("quit");
        }
    }

    /// <summary>Android can't run here: the bridge records its calls and hands back named stand-ins.</summary>
    public class AndroidJavaObject
    {
        protected readonly string class_name;
        public AndroidJavaObject(string className, params object[] args) { class_name = className; }

        public void Call(string methodName, params object[] args) { Engine.record("android " + class_name + "." + methodName); }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            // Always hands back the default of T, so an object result is null here.
            return default(T);
        }

        public T GetStatic<T>(string fieldName)
        {
            object value = typeof(T) == typeof(string) ? (object)(class_name + "." + fieldName) : new AndroidJavaObject(class_name + "." + fieldName);
            return (T)value;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

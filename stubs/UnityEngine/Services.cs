// Stand-in for the game engine's services (UnityEngine): time, input as the host sets it, picking,
// the data folder and PlayerPrefs, scene loading, waits for coroutines, and the iTween tweens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, timeScale = 1f;
    }

    public static class Debug
    {
        /// <summary>
        /// Writes to standard error, while Unity sends the message to its own console and log.
        /// </summary>
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static bool quitRequested;
        public static readonly List<string> OpenedURLs = new List<string>();

        /// <summary>GAME_DATA, or the folder "data" of the working directory.</summary>
        public static string persistentDataPath
        {
            // Unity gives a fixed folder for each platform and app, while this one follows
            // GAME_DATA or falls back to the working directory's data folder, and creates it on
            // every read.
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_DATA");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Directory.GetCurrentDirectory(), "data");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Only sets a flag for the host to read, while Unity quits the running player.
        /// </summary>
        public static void Quit() { quitRequested = true; }
        /// <summary>
        /// Records and prints the address rather than opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url) { OpenedURLs.Add(url); Console.WriteLine("open url: " + url); }
    }

    public static class QualitySettings
    {
        public static int vSyncCount;
    }

    /// <summary>Kept as lines "key=value" in playerprefs.txt of the data folder.</summary>
    public static class PlayerPrefs
    {
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

        /// <summary>
        /// Reads the whole file on every call, and Write rewrites it at once, while Unity keeps
        /// prefs in memory until they are saved.
        /// </summary>
        static Dictionary<string, string> Read()
        {
            var prefs = new Dictionary<string, string>();
            if (File.Exists(FilePath))
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0) prefs[line.Substring(0, eq)] = line.Substring(eq + 1);
                }
            return prefs;
        }

        static void Write(string key, string value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(FilePath, prefs.Select(p => p.Key + "=" + p.Value));
        }

        public static bool HasKey(string key) { return Read().ContainsKey(key); }
        public static string GetString(string key) { return Read().TryGetValue(key, out string v) ? v : ""; }
        public static void SetString(string key, string value) { Write(key, value); }
        public static void SetInt(string key, int value) { Write(key, value.ToString()); }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { None, Escape }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        static readonly List<Touch> current = new List<Touch>();
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        public static int touchCount { get { return current.Count; } }
        public static Touch[] touches { get { return current.ToArray(); } }
        public static bool GetKey(KeyCode key) { return keys.Contains(key); }

        /// <summary>The host's part: this frame's one touch.</summary>
        public static void SetTouch(Vector2 position, TouchPhase phase)
        {
            current.Clear();
            current.Add(new Touch { position = position, phase = phase });
        }
        public static void ClearTouches() { current.Clear(); }
        public static void SetKey(KeyCode key, bool held) { if (held) keys.Add(key); else keys.Remove(key); }
    }

    public class Camera : Behaviour
    {
        static Camera mainCamera;
        /// <summary>
        /// Makes a camera on first use, while Unity returns the enabled camera tagged MainCamera,
        /// or null.
        /// </summary>
        public static Camera main { get { return mainCamera ?? (mainCamera = new Camera()); } }
        /// <summary>Screen and world share their x and y here.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public static class Physics2D
    {
        /// <summary>The enabled box of an active object that holds the point; where boxes overlap, the one whose centre is nearest.</summary>
        public static Collider2D OverlapPoint(Vector2 point)
        {
            // Only BoxCollider2D is tested and rotation is ignored, unlike Unity, which checks
            // every 2D collider shape.
            Collider2D best = null;
            float bestDistance = float.MaxValue;
            foreach (GameObject go in Engine.objects)
            {
                if (go.destroyed || !go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (!(c is BoxCollider2D box) || !box.enabled || c.destroyed) continue;
                    Vector3 centre = go.transform.position;
                    Vector3 scale = go.transform.localScale;
                    float dx = Math.Abs(point.x - centre.x), dy = Math.Abs(point.y - centre.y);
                    if (dx > Math.Abs(box.size.x * scale.x) / 2 || dy > Math.Abs(box.size.y * scale.y) / 2) continue;
                    if (dx * dx + dy * dy < bestDistance) { best = box; bestDistance = dx * dx + dy * dy; }
                }
            }
            return best;
        }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitUntil
    {
        public readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }

    public class WaitForFixedUpdate { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pending;

        /// <summary>The name of the scene last loaded.</summary>
        public static string ActiveScene { get; private set; }

        /// <summary>The host's part: the builder that makes a scene's objects in code.</summary>
        public static void Register(string name, Action build) { builders[name] = build; }

        public static void LoadScene(string name) { pending = name; }

        internal static void Reset() { pending = null; ActiveScene = null; }

        /// <summary>At the end of the frame: everything not kept goes, and the named scene is built.</summary>
        internal static void LoadPending()
        {
            if (pending == null) return;
            string name = pending;
            pending = null;
            foreach (GameObject go in Engine.objects.ToList())
                if (!go.destroyed && go.transform.parent == null && !go.kept) Engine.DestroyNow(go);
            Engine.coroutines.RemoveAll(c => c.owner.destroyed);
            Engine.invokes.RemoveAll(c => c.target.destroyed);
            ActiveScene = name;
            Engine.Load(builders[name]);
            Engine.DestroyPending();
        }
    }
}

/// <summary>Stand-in for the iTween tweening library: a tween over scaled time that ends exactly on its target.</summary>
public static class iTween
{
    internal class Tween
    {
        public UnityEngine.GameObject target;
        public string kind;
        public UnityEngine.Vector3 from, to;
        public float time, elapsed;
    }

    internal static readonly List<Tween> tweens = new List<Tween>();

    static void Add(UnityEngine.GameObject target, string kind, UnityEngine.Vector3 from, UnityEngine.Vector3 to, float time)
    {
        tweens.RemoveAll(t => t.target == target && t.kind == kind);
        tweens.Add(new Tween { target = target, kind = kind, from = from, to = to, time = time });
    }

    public static void MoveTo(UnityEngine.GameObject target, UnityEngine.Vector3 position, float time) { Add(target, "move", target.transform.position, position, time); }
    public static void RotateTo(UnityEngine.GameObject target, UnityEngine.Vector3 angles, float time) { Add(target, "rotate", target.transform.eulerAngles, angles, time); }
    public static void ScaleTo(UnityEngine.GameObject target, UnityEngine.Vector3 scale, float time) { Add(target, "scale", target.transform.localScale, scale, time); }
    public static void ScaleFrom(UnityEngine.GameObject target, UnityEngine.Vector3 scale, float time)
    {
        UnityEngine.Vector3 to = target.transform.localScale;
        target.transform.localScale = scale;
        Add(target, "scale", scale, to, time);
    }

    internal static void Tick(float deltaTime)
    {
        foreach (Tween t in tweens.ToList())
        {
            if (t.target == null) { tweens.Remove(t); continue; }
            t.elapsed += deltaTime;
            // Eases linearly, while iTween's default ease is easeOutExpo.
            float k = t.time <= 0 ? 1 : Math.Min(1f, t.elapsed / t.time);
            UnityEngine.Vector3 v = k >= 1 ? t.to : UnityEngine.Vector3.Lerp(t.from, t.to, k);
            UnityEngine.Transform tr = t.target.transform;
            if (t.kind == "move") tr.position = v;
            else if (t.kind == "rotate") tr.eulerAngles = v;
            else tr.localScale = v;
            if (k >= 1) tweens.Remove(t);
        }
    }
}

// Stand-in for the game engine's player loop (UnityEngine): the host runs frames with Frame();
// each calls Start, Update, coroutines, due timed calls (Invokes and WaitForSeconds) in the order they fall due,
// iTween tweens, then destroys and a pending scene load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Seconds of game time one frame lasts, before Time.timeScale.</summary>
        public static float Step = 0.02f;
        public static int frameCount;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Call> invokes = new List<Call>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        static List<Behaviour> loadingAwakes;

        internal static long made;
        internal class Call { public MonoBehaviour target; public string method; public float due; public long made = Engine.made++; }

        /// <summary>The live game objects, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects.Where(o => !o.destroyed).ToList(); } }

        public static void Frame()
        {
            foreach (MonoBehaviour b in behaviours.ToList())
                if (Live(b) && b.awoken && !b.started) { b.started = true; Send(b, "Start"); }
            foreach (MonoBehaviour b in behaviours.ToList())
                if (Live(b) && b.started) Send(b, "Update");
            foreach (Coroutine co in coroutines.ToList())
                if (!(co.wait is WaitForSeconds) || co.done || co.owner.destroyed) Resume(co);
            // Timed calls (Invokes and WaitForSeconds) that are due run in the order they fall due, ties in the order they were made.
            var due = coroutines.Where(c => c.wait is WaitForSeconds && c.frame < frameCount && c.Ready())
                .Select(c => (at: c.until, made: c.made, call: (object)c))
                .Concat(invokes.Where(c => Time.time >= c.due).Select(c => (at: c.due, made: c.made, call: (object)c)))
                .OrderBy(t => t.at).ThenBy(t => t.made).ToList();
            foreach (var timed in due)
            {
                if (timed.call is Coroutine co) { Resume(co); continue; }
                var call = (Call)timed.call;
                invokes.Remove(call);
                if (!call.target.destroyed && call.target.gameObject.activeInHierarchy) Send(call.target, call.method);
            }
            iTween.Tick(Step * Time.timeScale);
            DestroyPending();
            SceneManagement.SceneManager.LoadPending();
            frameCount++;
            // Time moves on by the fixed Step on every frame, unlike Unity, where Time.deltaTime
            // follows the real time each frame took.
            Time.time += Step * Time.timeScale;
            Time.deltaTime = Step * Time.timeScale;
        }

        /// <summary>Runs frames until the given seconds of scaled time have passed (frames, at time scale 0).</summary>
        public static void Wait(float seconds)
        {
            for (int n = (int)Math.Round(seconds / Step); n > 0 && !Application.quitRequested; n--) Frame();
        }

        /// <summary>Destroys every object and clears time, input and the scene load, for a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList())
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear();
            iTween.tweens.Clear();
            frameCount = 0;
            Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1;
            Input.ClearTouches(); Input.keys.Clear();
            Application.quitRequested = false;
            SceneManagement.SceneManager.Reset();
        }

        static void Resume(Coroutine co)
        {
            if (co.done || co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) coroutines.Remove(co);
            else if (co.Ready()) { Guard(co.owner, co.root.GetType().Name, co.Advance, co); if (co.done) coroutines.Remove(co); }
        }

        static bool Live(Behaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

        /// <summary>Sends a message to every live behaviour that has the method (OnApplicationPause and the like).</summary>
        public static void Broadcast(string method, params object[] args)
        {
            foreach (MonoBehaviour b in behaviours.ToList())
                if (Live(b)) Send(b, method, args);
        }

        internal static void Send(MonoBehaviour b, string method, params object[] args)
        {
            MethodInfo m = null;
            for (Type t = b.GetType(); m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= args.Length);
            if (m == null) return;
            Guard(b, method, () =>
            {
                object result = m.Invoke(b, args.Take(m.GetParameters().Length).ToArray());
                if (result is IEnumerator routine) b.StartCoroutine(routine);
            }, null);
        }

        // A script's exception is printed and the frame goes on, as in the engine.
        static void Guard(MonoBehaviour b, string what, Action action, Coroutine co)
        {
            try { action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                if (co != null) co.done = true;
                Console.Error.WriteLine("Exception in " + b.GetType().Name + "." + what + ": " + e);
            }
        }

        internal static void Wake(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.components.ToList())
            {
                if (!(c is Behaviour b) || b.awoken) continue;
                if (loadingAwakes != null) { if (!loadingAwakes.Contains(b)) loadingAwakes.Add(b); continue; }
                b.awoken = true;
                // Only Awake is sent here. Unity also sends OnEnable to an enabled behaviour right
                // after Awake, and OnDisable on deactivation or destruction, but this stub never
                // sends either.
                if (b is MonoBehaviour mb) Send(mb, "Awake");
            }
            foreach (Transform child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        internal static void Sleep(GameObject go)
        {
            coroutines.RemoveAll(c => !c.owner.gameObject.activeInHierarchy);
        }

        /// <summary>Runs a scene builder as a scene load: fields are set first, Awake runs after it returns.</summary>
        internal static void Load(Action build)
        {
            loadingAwakes = new List<Behaviour>();
            try { build(); }
            finally
            {
                List<Behaviour> pending = loadingAwakes;
                loadingAwakes = null;
                foreach (Behaviour b in pending)
                    if (!b.destroyed && !b.awoken && b.gameObject.activeInHierarchy)
                    {
                        b.awoken = true;
                        if (b is MonoBehaviour mb) Send(mb, "Awake");
                    }
            }
        }

        internal static void DestroyPending()
        {
            while (destroyQueue.Count > 0)
            {
                Object o = destroyQueue[0];
                destroyQueue.RemoveAt(0);
                if (o.destroyed) continue;
                if (o is GameObject go) DestroyNow(go);
                else if (o is Component c)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                    if (c is MonoBehaviour b) behaviours.Remove(b);
                }
            }
        }

        internal static void DestroyNow(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList()) DestroyNow(child.gameObject);
            foreach (Component c in go.components)
                if (c is MonoBehaviour b && b.awoken && !b.destroyed) Send(b, "OnDestroy");
            foreach (Component c in go.components) { c.destroyed = true; if (c is MonoBehaviour b) behaviours.Remove(b); }
            go.destroyed = true;
            go.transform.parent?.children.Remove(go.transform);
            objects.Remove(go);
        }

        /// <summary>Copies a game object with its children and components; references inside the copy point at the copy.</summary>
        internal static GameObject Clone(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name + (parent == null ? "(Clone)" : ""));
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.tag = source.tag;
            copy.active = source.active;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.eulerAngles = source.transform.eulerAngles;
            if (parent != null) copy.transform.SetParent(parent, false);
            foreach (Component c in source.components)
            {
                if (c is Transform || c.destroyed) continue;
                var cc = (Component)Activator.CreateInstance(c.GetType());
                cc.gameObject = copy;
                copy.components.Add(cc);
                if (cc is MonoBehaviour mb) behaviours.Add(mb);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children.ToList()) Clone(child.gameObject, copy.transform, map);
            if (parent == null)
                foreach (var pair in AllPairs(map)) CopyFields(pair.Key, pair.Value, map);
            return copy;
        }

        static IEnumerable<KeyValuePair<Component, Component>> AllPairs(Dictionary<object, object> map)
        {
            foreach (var e in map.ToList())
                if (e.Key is Component c && !(c is Transform)) yield return new KeyValuePair<Component, Component>(c, (Component)e.Value);
        }

        // Public fields are copied (lists and arrays as new ones), as the engine copies serialized fields.
        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            // Copies only public fields, unlike Unity, which also copies private fields marked
            // SerializeField. A value that is not part of the copied hierarchy keeps the same
            // reference, whereas Unity gives the copy its own instance of a serializable class.
            for (Type t = from.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(from);
                    if (v is Array a)
                    {
                        var na = (Array)a.Clone();
                        for (int i = 0; i < na.Length; i++) na.SetValue(Remap(na.GetValue(i), map), i);
                        v = na;
                    }
                    else if (v is IList list && v.GetType().IsGenericType)
                    {
                        var nl = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object item in list) nl.Add(Remap(item, map));
                        v = nl;
                    }
                    else v = Remap(v, map);
                    f.SetValue(to, v);
                }
        }

        static object Remap(object v, Dictionary<object, object> map)
        {
            return v != null && map.TryGetValue(v, out object copy) ? copy : v;
        }
    }
}

// Stand-in for the game engine's object model (UnityEngine): objects with the engine's null rules,
// game objects with components and children, Instantiate, Destroy and DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !IsNull(o); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original is Component c ? c.gameObject : original as GameObject;
            var map = new Dictionary<object, object>();
            GameObject copy = Engine.Clone(source, null, map);
            Engine.Wake(copy);
            return (T)map[original];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = Instantiate(original);
            Transform t = copy is Component c ? c.transform : ((GameObject)(Object)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object o) { if (!IsNull(o)) Engine.destroyQueue.Add(o); }

        public static void DontDestroyOnLoad(Object o)
        {
            GameObject go = o is Component c ? c.gameObject : o as GameObject;
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            go.kept = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, active = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject() : this("New Game Object") { }
        /// <summary>
        /// Every object is given a RectTransform. In Unity only UI objects have one, and
        /// GetComponent&lt;RectTransform&gt;() on any other object gives null.
        /// </summary>
        public GameObject(string name)
        {
            this.name = name;
            // A RectTransform serves as both kinds, so GetComponent<RectTransform>() finds the object's own.
            transform = new RectTransform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            // Activation here runs only Awake, whereas Unity also sends OnEnable, and OnDisable
            // when the object is deactivated.
            if (!was && activeInHierarchy) Engine.Wake(this);
            if (was && !activeInHierarchy) Engine.Sleep(this);
        }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        /// <summary>
        /// A missing component of an engine type is added and returned, whereas Unity's
        /// GetComponent returns null.
        /// </summary>
        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            // The scene has every engine component a script asks for.
            return type.Assembly == typeof(GameObject).Assembly && !type.IsAbstract ? AddComponent(type) : null;
        }

        /// <summary>The components that are there (none is added).</summary>
        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b) Engine.behaviours.Add(b);
            if (c is Behaviour && activeInHierarchy) Engine.Wake(this);
            return c;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Engine.objects)
                if (go.tag == tag && go.activeInHierarchy && !go.destroyed) return go;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool awoken, started;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var co = new Coroutine { owner = this, root = routine };
            co.stack.Push(routine);
            Engine.coroutines.Add(co);
            co.Advance();
            return co;
        }

        /// <summary>
        /// Stops a matching coroutine on any behaviour, whereas Unity's StopCoroutine stops only
        /// coroutines running on the behaviour it is called on.
        /// </summary>
        public void StopCoroutine(IEnumerator routine) { Engine.coroutines.RemoveAll(c => c.root == routine && c.Finish()); }
        public void StopCoroutine(string methodName)
        {
            // Matches coroutines by the iterator's generated type name, so any coroutine started
            // from that method stops. Unity stops only those started with the string overload of
            // StartCoroutine.
            Engine.coroutines.RemoveAll(c => c.owner == this && c.root.GetType().Name.StartsWith("<" + methodName + ">") && c.Finish());
        }

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Call { target = this, method = methodName, due = Time.time + time });
        }
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal float until;
        internal long made;
        internal int frame;
        internal bool done;

        internal bool Finish() { done = true; return true; }

        internal bool Ready()
        {
            switch (wait)
            {
                case WaitForSeconds _: return Time.time >= until;
                case WaitUntil w: return w.predicate();
                case Coroutine c: return c.done;
                default: return Engine.frameCount > frame;
            }
        }

        internal void Advance()
        {
            while (!done)
            {
                if (stack.Count == 0) { done = true; return; }
                IEnumerator top = stack.Peek();
                if (!top.MoveNext()) { stack.Pop(); continue; }
                object y = top.Current;
                if (y is IEnumerator inner) { stack.Push(inner); continue; }
                if (y is Coroutine c && c.done) continue;
                wait = y;
                frame = Engine.frameCount;
                if (y is WaitForSeconds s) { until = Time.time + s.seconds; made = Engine.made++; }
                return;
            }
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Vector3 position
        {
            // World position is the parent's position plus the local position, ignoring the
            // parent's rotation and scale, unlike Unity.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }
        public Quaternion rotation { get { return Quaternion.Euler(eulerAngles); } set { eulerAngles = value.eulerAngles; } }
        public Transform parent { get { return parentTransform; } set { SetParent(value); } }
        public int childCount { get { return children.Count; } }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) position = world;
        }

        public Transform GetChild(int index)
        {
            // An index past the last child creates new empty children up to it, whereas Unity
            // throws for an out-of-range index.
            while (children.Count <= index)
                new GameObject(name + "/" + children.Count).transform.SetParent(this, false);
            return children[index];
        }

        public void Rotate(Vector3 angles) { eulerAngles += angles; }
    }

    public class RectTransform : Transform { }
}

// Stand-in for the game engine's objects, components and scripts: enough for the scripts in src/ to
// run while the host steps frames. It is not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        static readonly List<(GameObject obj, double time)> doomed = new();

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b) => ReferenceEquals(Live(a), Live(b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        static Object Live(Object o) => o is null || o.destroyed ? null : o;
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only GameObjects can be copied here, and a component throws at this cast, whereas
            // the engine copies the component's whole object.
            var from = (GameObject)(Object)original;
            return Instantiate(original, from.transform.position, from.transform.rotation);
        }

        // Copies the object with its components and wakes the copy's scripts at once.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var from = (GameObject)(Object)original;
            // The copy starts active even when the original is inactive, unlike the engine, whose
            // copy keeps the original's active state; children are not copied here.
            var copy = new GameObject(from.name + "(Clone)") { tag = from.tag, layer = from.layer };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = from.transform.localScale;
            // This is a shallow copy, so fields that point at the original's own objects still
            // point there, whereas the engine redirects them to the copy.
            foreach (var c in from.components.Where(c => !(c is Transform)))
                copy.Add((Component)c.MemberwiseClone());
            foreach (var s in copy.Scripts())
            {
                s.started = false;
                s.awoken = true;
                s.Call("Awake");
            }
            return (T)(Object)copy;
        }

        // Removed at the end of the frame, or once t seconds have passed.
        public static void Destroy(Object obj, float t = 0)
        {
            // Destroying a component does nothing here, whereas the engine removes it from its
            // object.
            if (obj is GameObject g)
                doomed.Add((g, Time.now + t));
        }

        public static void DestroyObject(Object obj, float t = 0) => Destroy(obj, t);

        internal static void DestroyDue()
        {
            foreach (var d in doomed.Where(d => d.time <= Time.now + 1e-6).ToList())
            {
                doomed.Remove(d);
                d.obj.Remove();
            }
        }

        public static T FindObjectOfType<T>() where T : Object =>
            GameObject.Active().SelectMany(g => g.components).OfType<T>().FirstOrDefault();
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new();
        internal readonly List<Component> components = new();
        internal bool active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            Add(new Transform());
            all.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>
        /// OnEnable is never called here, neither on activation nor on enabling a script, unlike
        /// the engine.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active && !value)
                foreach (var s in Scripts().Where(s => s.enabled))
                    s.Call("OnDisable");
            active = value;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() =>
            components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();

        public bool CompareTag(string tag) => this.tag == tag;

        public static GameObject Find(string name) => Active().FirstOrDefault(g => g.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Active().FirstOrDefault(g => g.tag == tag);

        internal static List<GameObject> Active() => all.Where(g => g.active).ToList();

        internal List<MonoBehaviour> Scripts() => components.OfType<MonoBehaviour>().ToList();

        internal void Remove()
        {
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            all.Remove(this);
        }

        internal static void RemoveAll() => all.ToList().ForEach(g => g.Remove());
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject?.transform;
        public string tag => gameObject.tag;
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;

        // A disabled script gets no Update or FixedUpdate; disabling it calls OnDisable.
        public bool enabled
        {
            get => on;
            set
            {
                if (on && !value && gameObject.active)
                    (this as MonoBehaviour)?.Call("OnDisable");
                on = value;
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new();
        static readonly List<Routine> routines = new();
        internal bool awoken, started;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public double until;
        }

        // Calls a message or method by name, private too, with its one parameter if it has one.
        internal object Call(string name, object arg = null)
        {
            if (!methods.TryGetValue((GetType(), name), out var m))
            {
                for (var t = GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethod(name, Any | BindingFlags.DeclaredOnly);
                methods[(GetType(), name)] = m;
            }
            var args = m?.GetParameters().Length == 1 ? new[] { arg } : null;
            // An exception thrown by a script leaves Step at once, whereas the engine logs it and
            // goes on with the other scripts.
            return m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        public void StartCoroutine(IEnumerator routine) => Resume(new Routine { owner = this, body = routine });

        public void StartCoroutine(string methodName, object value = null) => StartCoroutine((IEnumerator)Call(methodName, value));

        // Runs a coroutine to its next yield and notes when it is due again.
        static void Resume(Routine r)
        {
            routines.Remove(r);
            if (!r.body.MoveNext())
                return;
            r.frame = Time.frame;
            r.until = Time.now + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            routines.Add(r);
        }

        internal static void RunRoutines()
        {
            // Routines of an inactive object keep running here, whereas the engine stops them when
            // the object is deactivated.
            foreach (var r in routines.ToList())
                if (r.owner.destroyed)
                    routines.Remove(r);
                else if (r.frame < Time.frame && Time.now >= r.until - 1e-6)
                    Resume(r);
        }

        public static void print(object message) => Debug.Log(message);
    }

    public sealed class Transform : Component
    {
        // World values: the parent only orders the hierarchy.
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal readonly List<Transform> children = new();

        public Vector3 localEulerAngles { set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Rotate(Vector3 eulers) => rotation *= Quaternion.Euler(eulers);
        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        /// <summary>
        /// The old parent keeps this child in its list, whereas the engine moves it.
        /// </summary>
        public void SetParent(Transform parent) => parent.children.Add(this);
    }
}

// Stand-in for the Unity engine's object model and player loop (not Unity, which is not rebuilt here):
// objects, components, the transform hierarchy, script lifecycle by method name, Invoke, coroutines,
// Destroy and scene loading, as far as the scripts in src/ use them. host/ builds the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object u ? this == u : o == null && !Alive(this);
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj) Engine.destroys.Add((obj, t > 0 ? Time.time + t : -1f));
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            (obj as GameObject ?? (obj as Component).gameObject).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(g => g && g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault(c => c);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = Engine.Clone(original, null);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.Awaken(clone);
            return clone;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Switching an object on or off calls no OnEnable or OnDisable in this stub, where Unity
        /// calls them on its behaviours.
        /// </summary>
        public void SetActive(bool value)
        {
            active = value;
            if (value) Engine.Awaken(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Engine.Awaken(this);
            return c;
        }

        /// <summary>Like Unity, throws when the object has been destroyed.</summary>
        public T GetComponent<T>() =>
            destroyed ? throw new MissingReferenceException("The object of type 'GameObject' has been destroyed but you are still trying to access it.")
                : components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>()
        {
            // This stub returns the object's own component even when the object is inactive.
            // Unity's GetComponentInChildren skips inactive objects, itself included, unless asked
            // to include them.
            var own = GetComponent<T>();
            if (own != null) return own;
            foreach (var child in transform.children)
            {
                if (!child.gameObject.activeInHierarchy) continue;
                var found = child.gameObject.GetComponentInChildren<T>();
                if (found != null) return found;
            }
            return default;
        }

        public bool CompareTag(string t) => tag == t;

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string t) =>
            Engine.objects.FirstOrDefault(g => g && g.activeInHierarchy && g.tag == t);

        /// <summary>Calls every method of that name on this object's behaviours, with the value where it takes one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A name that no behaviour has is ignored silently here; Unity's SendMessage, which
            // requires a receiver by default, logs an error.
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string t) => gameObject.CompareTag(t);
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        /// <summary>Setting the parent keeps the world position and rotation, as Unity's does.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                var p = position;
                var r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);
        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }

        public void LookAt(Transform target) => LookAt(target.position);

        public void LookAt(Vector3 worldPosition)
        {
            var direction = worldPosition - position;
            if (direction.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(direction, Vector3.up);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        /// <summary>Calls the method by name after that many seconds of scaled time, no sooner than next frame.</summary>
        public void Invoke(string methodName, float time) =>
            Engine.invokes.Add((this, methodName, Time.time + time, Time.frameCount));

        public void CancelInvoke(string methodName) =>
            Engine.invokes.RemoveAll(call => ReferenceEquals(call.target, this) && call.method == methodName);

        public void StartCoroutine(IEnumerator routine)
        {
            var entry = (this, routine);
            if (Engine.Step(entry)) Engine.routines.Add(entry);
        }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    /// <summary>
    /// The player loop: host/ registers each scene's builder in build order, loads scenes and runs frames.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object target, float due)> destroys = new List<(Object, float)>();
        internal static readonly List<(MonoBehaviour target, string method, float due, int frame)> invokes = new List<(MonoBehaviour, string, float, int)>();
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly HashSet<string> reported = new HashSet<string>();
        static int pendingScene = -1;
        static bool loading;

        public static int sceneIndex { get; private set; } = -1;
        public static string sceneName => sceneIndex < 0 ? null : scenes[sceneIndex].name;
        public static bool quitRequested { get; internal set; }
        /// <summary>Told the name of each scene as it opens.</summary>
        public static Action<string> sceneOpened;

        public static IEnumerable<GameObject> Objects => objects.Where(g => g);

        /// <summary>A new run: no objects, scenes, saved values or pending calls, timeScale 1.</summary>
        public static void Reset()
        {
            objects.Clear(); destroys.Clear(); invokes.Clear(); routines.Clear(); loads.Clear(); scenes.Clear(); reported.Clear();
            pendingScene = sceneIndex = -1;
            quitRequested = false;
            Time.timeScale = 1f; Time.time = Time.deltaTime = 0f; Time.frameCount = 0;
            PlayerPrefs.DeleteAll();
            Input.keys.Clear(); Input.touches = new Touch[0];
            UnityEngine.Advertisements.Advertisement.isInitialized = false;
            RCC_Settings.current = null;
        }

        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        internal static int SceneIndex(string name)
        {
            int index = scenes.FindIndex(s => string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase));
            if (index < 0) Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
            return index;
        }

        /// <summary>The scene loads at the start of the next frame.</summary>
        public static void LoadScene(string name)
        {
            int index = SceneIndex(name);
            if (index >= 0) pendingScene = index;
        }

        static void Load(int index)
        {
            pendingScene = -1;
            foreach (var g in objects.Where(g => g && g.transform.parent == null && !g.kept).ToList()) DestroyNow(g);
            loading = true;
            try { scenes[index].build(); } finally { loading = false; }
            sceneIndex = index;
            sceneOpened?.Invoke(scenes[index].name);
            foreach (var g in objects.ToList()) Awaken(g);
            DestroyDue();
        }

        /// <summary>One frame of realDelta seconds: Start, Update, Invoke, coroutines, loads, then destruction.</summary>
        public static void Frame(float realDelta)
        {
            if (pendingScene >= 0) Load(pendingScene);
            Time.frameCount++;
            Time.deltaTime = realDelta * Time.timeScale;
            Time.time += Time.deltaTime;

            List<MonoBehaviour> pending;
            while ((pending = Behaviours().Where(b => b.awoken && !b.started).ToList()).Count > 0)
                foreach (var b in pending) { b.started = true; Call(b, "Start", null); }
            // Only Start and Update run each frame here; Unity also calls FixedUpdate and
            // LateUpdate.
            foreach (var b in Behaviours().Where(b => b.started).ToList())
                if (b && b.gameObject.activeInHierarchy) Call(b, "Update", null);

            foreach (var call in invokes.ToList())
            {
                if (!call.target) invokes.Remove(call);
                else if (call.frame < Time.frameCount && call.due <= Time.time) { invokes.Remove(call); Call(call.target, call.method, null); }
            }
            foreach (var entry in routines.ToList())
                if (!entry.owner || !Step(entry)) routines.Remove(entry);
            foreach (var op in loads.ToList())
            {
                // Loading progress rises a fixed 0.1 per frame whatever is loaded, where Unity
                // reports real progress. Like Unity, it holds at 0.9 until allowSceneActivation is
                // set.
                op.progress = Math.Min(0.9f, op.progress + 0.1f);
                if (op.allowSceneActivation && op.progress >= 0.9f) { loads.Remove(op); pendingScene = op.scene; op.progress = 1f; op.isDone = true; }
            }
            DestroyDue();
        }

        /// <summary>The end of a frame, or of a scene load: what was destroyed goes, and what was destroyed with a delay once it is due.</summary>
        static void DestroyDue()
        {
            foreach (var d in destroys.ToList())
                if (d.due <= Time.time) { destroys.Remove(d); DestroyNow(d.target); }
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.Where(g => g && g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b).ToList();

        /// <summary>Runs Awake on the behaviours of an active object and its children that have not had it.</summary>
        internal static void Awaken(GameObject g)
        {
            if (loading || !g || !g.activeInHierarchy) return;
            foreach (var b in g.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList()) { b.awoken = true; Call(b, "Awake", null); }
            foreach (var child in g.transform.children.ToList()) Awaken(child.gameObject);
        }

        /// <summary>Resumes a coroutine; false once it has finished.</summary>
        internal static bool Step((MonoBehaviour owner, IEnumerator routine) entry)
        {
            if (entry.routine.Current is AsyncOperation op && !op.isDone) return true;
            try { return entry.routine.MoveNext(); }
            catch (Exception e) { Report(entry.owner, "coroutine", e); return false; }
        }

        /// <summary>Calls a method by name, private ones included, printing what it throws as Unity does.</summary>
        internal static void Call(MonoBehaviour target, string methodName, object arg)
        {
            var method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null) return;
            try { method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Report(target, methodName, e.InnerException); }
        }

        /// <summary>Prints an exception once for each script, method and message, like a collapsed Unity console.</summary>
        public static void Report(Object source, string methodName, Exception e)
        {
            string line = e.GetType().Name + ": " + e.Message + " (" + source?.GetType().Name + "." + methodName + " on " + source?.name + ")";
            if (reported.Add(line)) Console.WriteLine(line);
        }

        static void DestroyNow(Object target)
        {
            if (!target) return;
            target.destroyed = true;
            if (target is GameObject g)
            {
                foreach (var c in g.components) c.destroyed = true;
                foreach (var child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                g.transform.parent?.children.Remove(g.transform);
                objects.Remove(g);
            }
            else if (target is Component c) c.gameObject.components.Remove(c);
        }

        /// <summary>Copies an object with its components and children; the copy has not been awoken.</summary>
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            var clone = new GameObject(parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag };
            clone.transform.parent = parent;
            clone.transform.localPosition = original.transform.localPosition;
            clone.transform.localRotation = original.transform.localRotation;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                // Fields are copied member by member, so references to objects inside the copied
                // hierarchy still point at the original's; Unity's Instantiate redirects them to
                // the copy.
                var copy = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, null);
                copy.gameObject = clone;
                if (copy is MonoBehaviour b) b.awoken = b.started = false;
                clone.components.Add(copy);
            }
            foreach (var child in original.transform.children) Clone(child.gameObject, clone.transform);
            if (!original.activeSelf) clone.SetActive(false);
            return clone;
        }
    }
}

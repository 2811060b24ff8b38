// Stand-in for Unity's scene runtime (UnityEngine): objects, components, the MonoBehaviour life
// cycle, coroutines, Instantiate and Destroy, and contacts reported by the player. Not Unity's code:
// a plain loop written from what the game's scripts rely on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    public class Object
    {
        string _name;
        public virtual string name { get => _name; set => _name = value; }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
            => Engine.Instantiate(original, position, rotation);

        /// <summary>Removes the object at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.Destroy((GameObject)obj);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, prefab, destroyed;

        /// <summary>Creates the object in the current scene; a RectTransform among the types becomes its transform.</summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            Attach(transform);
            Engine.objects.Add(this);
            foreach (var type in types.Where(t => !typeof(Transform).IsAssignableFrom(t)))
                AddComponent(type);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !prefab && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public IEnumerable<Component> Components => components;

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            // Activation only runs Awake. Unity calls OnEnable on activation and OnDisable on
            // deactivation, but this stub never calls either.
            if (value) Engine.Awaken(this);
            else Engine.Deactivated();
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            Attach(component);
            Engine.Awaken(this);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();

        internal Component CopyFor(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is MonoBehaviour behaviour) behaviour.awoken = behaviour.started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public virtual bool enabled { get; set; } = true;
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal double resumeAt;
        internal int lastFrame = -1;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs the routine to its first yield at once.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.Start(this, routine, null);

        /// <summary>Finds the routine by its method name, so that StopCoroutine(name) can stop it.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return Engine.Start(this, (IEnumerator)method.Invoke(this, null), methodName);
        }

        public void StopCoroutine(string methodName) => Engine.Stop(c => c.owner == this && c.methodName == methodName);
        public void StopAllCoroutines() => Engine.Stop(c => c.owner == this);
        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>
    /// The loop that Unity would run: scene objects, their calls each frame, coroutines, contacts.
    /// The player builds each scene through BuildScene and drives the frames.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 60;
        public static TextWriter Out = Console.Out;
        public static Action<int> BuildScene;
        public static int Frame { get; private set; }
        public static bool QuitRequested { get; internal set; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<GameObject> prefabs = new List<GameObject>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<(Collider2D, Collider2D)> contacts = new List<(Collider2D, Collider2D)>();
        static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int? nextScene;
        static bool building;

        /// <summary>A fresh start of the game: the saved preferences and the leaderboard store are read again.</summary>
        public static void Boot(Action<int> buildScene, TextWriter output)
        {
            BuildScene = buildScene;
            Out = output;
            Frame = 0;
            QuitRequested = false;
            nextScene = null;
            Input.Clear();
            PlayerPrefs.Load();
            PlayFab.PlayFabClientAPI.Reset();
        }

        public static IEnumerable<GameObject> Objects => objects;

        public static GameObject Find(string name, bool activeOnly)
            => objects.Where(o => o.name == name && (!activeOnly || o.activeInHierarchy)).OrderBy(o => !o.activeInHierarchy).FirstOrDefault()
               ?? (activeOnly ? null : prefabs.FirstOrDefault(o => o.name == name));

        /// <summary>Keeps the object out of the scene: it gets no calls and is only copied by Instantiate.</summary>
        public static GameObject MakePrefab(GameObject gameObject)
        {
            objects.Remove(gameObject);
            gameObject.prefab = true;
            prefabs.Add(gameObject);
            return gameObject;
        }

        /// <summary>Builds scene n, then runs Awake and Start for its active objects.</summary>
        public static void LoadScene(int n)
        {
            objects.Clear();
            prefabs.Clear();
            routines.Clear();
            contacts.Clear();
            doomed.Clear();
            building = true;
            BuildScene(n);
            building = false;
            foreach (var gameObject in objects.ToList()) Awaken(gameObject);
            RunStarts();
        }

        internal static void RequestScene(int n) => nextScene = n;

        /// <summary>One frame: Start where due, FixedUpdate, Update, the coroutines, then removals and a scene change.</summary>
        public static void Step()
        {
            Frame++;
            RunStarts();
            // Runs one FixedUpdate per frame. Unity runs as many fixed steps as the elapsed time
            // requires, which can be none or several.
            foreach (var behaviour in Live().ToList()) Call(behaviour, "FixedUpdate");
            foreach (var behaviour in Live().ToList()) Call(behaviour, "Update");
            foreach (var routine in routines.ToList())
                if (!routine.done && routine.lastFrame < Frame && Frame * (double)FrameTime >= routine.resumeAt - 1e-6)
                    Advance(routine);
            foreach (var gameObject in doomed)
            {
                gameObject.destroyed = true;
                objects.Remove(gameObject);
            }
            if (doomed.Count > 0) Deactivated();
            doomed.Clear();
            Input.Clear();
            if (nextScene is int n)
            {
                nextScene = null;
                LoadScene(n);
            }
        }

        static void RunStarts()
        {
            foreach (var behaviour in Live().ToList())
                if (!behaviour.started && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
        }

        static IEnumerable<MonoBehaviour> Live()
            => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled);

        /// <summary>Awake for every behaviour not yet awake on this object and below it, once active in the hierarchy.</summary>
        internal static void Awaken(GameObject root)
        {
            if (building || !root.activeInHierarchy) return;
            foreach (var gameObject in objects.Where(o => o.activeInHierarchy && IsUnder(o, root)).ToList())
                foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (!behaviour.awoken)
                    {
                        behaviour.awoken = true;
                        Call(behaviour, "Awake");
                    }
        }

        static bool IsUnder(GameObject gameObject, GameObject root)
        {
            for (var t = gameObject.transform; t != null; t = t.parent)
                if (t.gameObject == root) return true;
            return false;
        }

        /// <summary>An object left the hierarchy: its coroutines stop and its contacts end.</summary>
        internal static void Deactivated()
        {
            Stop(c => !c.owner.gameObject.activeInHierarchy);
            DropContacts();
        }

        internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, active = original.active };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = original.transform.localScale;
            // Only the object's own components are copied. Unlike Unity's Instantiate, its
            // children are not cloned.
            foreach (var component in original.components.Where(c => !(c is Transform)))
                copy.components.Add(component.CopyFor(copy));
            Awaken(copy);
            return copy;
        }

        /// <summary>
        /// Object.Destroy casts to GameObject, so destroying a component throws
        /// InvalidCastException here; Unity removes just that component. A destroyed object's
        /// children also stay in the scene list and only drop out of the hierarchy, while Unity
        /// destroys them with it.
        /// </summary>
        internal static void Destroy(GameObject gameObject) => doomed.Add(gameObject);

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.Log("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var coroutine = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            routines.Add(coroutine);
            Advance(coroutine);
            return coroutine;
        }

        internal static void Stop(Func<Coroutine, bool> which)
        {
            foreach (var routine in routines.Where(which).ToList())
            {
                routine.done = true;
                routines.Remove(routine);
            }
        }

        static void Advance(Coroutine coroutine)
        {
            coroutine.lastFrame = Frame;
            bool more;
            try { more = coroutine.routine.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more || coroutine.done)
            {
                coroutine.done = true;
                routines.Remove(coroutine);
                return;
            }
            coroutine.resumeAt = coroutine.routine.Current is WaitForSeconds wait ? Frame * (double)FrameTime + wait.seconds : 0;
        }

        /// <summary>Calls a message method such as Update or OnCollisionEnter2D where the script has one.</summary>
        public static void Call(MonoBehaviour behaviour, string message, params object[] args)
        {
            var key = (behaviour.GetType(), message);
            if (!methods.TryGetValue(key, out var method))
                methods[key] = method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || method.GetParameters().Length != args.Length) return;
            try { method.Invoke(behaviour, args); }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        static void Report(Exception e) => Out.WriteLine(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());

        static bool Touchable(Collider2D collider) => collider != null && collider.enabled && collider.gameObject.activeInHierarchy;

        /// <summary>
        /// A contact between a and b begins: OnCollisionEnter2D, or OnTriggerEnter2D where either
        /// collider is a trigger, goes to every behaviour of both. False where either takes no contact.
        /// </summary>
        public static bool Hit(GameObject a, GameObject b)
        {
            Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
            // Contact needs only enabled colliders on active objects. Unlike Unity, neither object
            // has to carry a Rigidbody2D.
            if (!Touchable(ca) || !Touchable(cb)) return false;
            contacts.Add((ca, cb));
            bool trigger = ca.isTrigger || cb.isTrigger;
            foreach (var (self, other) in new[] { (ca, cb), (cb, ca) })
                foreach (var behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                    if (trigger) Call(behaviour, "OnTriggerEnter2D", other);
                    else Call(behaviour, "OnCollisionEnter2D", new Collision2D(other));
            return true;
        }

        public static void Part(GameObject a, GameObject b)
            => contacts.RemoveAll(c => (c.Item1.gameObject == a && c.Item2.gameObject == b) || (c.Item1.gameObject == b && c.Item2.gameObject == a));

        internal static void DropContacts() => contacts.RemoveAll(c => !Touchable(c.Item1) || !Touchable(c.Item2));

        internal static bool Touching(Collider2D self, Collider2D other)
            => contacts.Any(c => (c.Item1 == self && (other == null || c.Item2 == other)) || (c.Item2 == self && (other == null || c.Item1 == other)));
    }
}

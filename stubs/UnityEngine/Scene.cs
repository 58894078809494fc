// Stand-in for the Unity engine (UnityEngine): the scene's objects and components and the frame
// loop, written from what the game's scripts call. EngineHost plays the host's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the engine holds; a destroyed object compares equal to null.
    /// </summary>
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static bool operator ==(Object a, Object b)
        {
            return (a is null || a.destroyed) ? (b is null || b.destroyed) : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return this == other as Object; }

        public override int GetHashCode() { return base.GetHashCode(); }

        internal Object Copy() { return (Object)MemberwiseClone(); }

        /// <summary>
        /// Clones a GameObject and its children into the scene, then wakes them.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be cloned here. Unity also clones a component and returns the
            // clone's copy of it, whereas this cast throws.
            GameObject clone = ((GameObject)original).Clone();
            clone.name = original.name + "(Clone)";
            clone.AwakeAll();
            return clone;
        }

        /// <summary>
        /// Destroys at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (!(obj is null))
            {
                EngineHost.destroys.Add(obj);
            }
        }

        /// <summary>
        /// Unity also accepts a component and keeps its GameObject; here anything but a GameObject
        /// fails the cast.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keep = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            return FindObjectsOfType(type).FirstOrDefault();
        }

        public static Object[] FindObjectsOfType(Type type)
        {
            // This checks only activeSelf and searches only components. An active child of an
            // inactive parent is therefore found, and typeof(GameObject) finds nothing. Unity uses
            // activeInHierarchy and can return GameObjects.
            return EngineHost.scene.Where(g => g.activeSelf).SelectMany(g => g.components)
                .Where(type.IsInstanceOfType).ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        private readonly bool inScene;

        public string tag = "Untagged";

        public bool activeSelf { get; private set; } = true;

        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }

        /// <summary>
        /// An object outside the scene (a loaded prefab) is never woken.
        /// </summary>
        internal GameObject(string name, bool scene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            inScene = scene;
            if (scene)
            {
                EngineHost.scene.Add(this);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>
        /// As Unity's serializer does, the public and [SerializeField] strings and arrays start
        /// empty, never null. Awake runs at once on an active object in the scene.
        /// </summary>
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            for (Type t = type; t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(EngineHost.All | BindingFlags.DeclaredOnly))
                {
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(c) == null)
                    {
                        if (f.FieldType == typeof(string))
                        {
                            f.SetValue(c, "");
                        }
                        else if (f.FieldType.IsArray)
                        {
                            f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                        }
                    }
                }
            }
            c.gameObject = this;
            components.Add(c);
            if (inScene && activeSelf)
            {
                EngineHost.Awake(c);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Activating wakes the components that have not woken yet.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            // Only this object's own components wake here, whereas Unity's activation also wakes
            // the active children in its hierarchy.
            if (value && inScene)
            {
                foreach (Component c in components.ToArray())
                {
                    EngineHost.Awake(c);
                }
            }
        }

        /// <summary>
        /// Calls the named method on every component that has one, private ones included.
        /// </summary>
        public void SendMessage(string methodName)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                received |= EngineHost.Call(c, methodName);
            }
            if (!received)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // Any tag string is accepted, whereas Unity throws for a tag that is not defined in
            // its Tag Manager.
            return EngineHost.scene.FirstOrDefault(g => g.activeSelf && g.tag == tag);
        }

        internal GameObject Clone()
        {
            // The copy gets a new Transform at zero position, unit scale and default rotation,
            // whereas Unity copies the original's transform values.
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            foreach (Component c in components.Skip(1))
            {
                Component k = (Component)c.Copy();
                k.gameObject = copy;
                copy.components.Add(k);
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Clone().transform.parent = copy.transform;
            }
            return copy;
        }

        internal void AwakeAll()
        {
            SetActive(activeSelf);
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.AwakeAll();
            }
        }
    }

    public class Component : Object
    {
        internal bool awoken;

        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Runs the named method to its first yield; the frames run the rest.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            MethodInfo m = EngineHost.Method(GetType(), methodName);
            EngineHost.Step(this, (IEnumerator)m.Invoke(this, null));
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                // The local position, rotation and scale stay as they were. Unity's parent setter
                // keeps the world position instead, changing the local values.
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform FindChild(string name)
        {
            // Only a direct child with exactly this name matches, whereas Unity's version also
            // takes a slash-separated path.
            return children.FirstOrDefault(t => t.name == name);
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    /// <summary>
    /// The host's side of the engine: runs the frames and plays the inspector's part.
    /// </summary>
    public static class EngineHost
    {
        internal const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> destroys = new List<Object>();
        private static readonly List<Component> starts = new List<Component>();
        private static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines =
            new List<(MonoBehaviour, IEnumerator, float)>();

        /// <summary>
        /// One frame: the pending Starts, Update, the coroutines that are due, then the Destroys.
        /// </summary>
        public static void Frame(float deltaTime = 1f / 60)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            for (int i = 0; i < starts.Count; i++)
            {
                Call(starts[i], "Start");
            }
            starts.Clear();
            foreach (GameObject g in scene.Where(g => g.activeSelf).ToArray())
            {
                foreach (Component c in g.components.ToArray())
                {
                    Call(c, "Update");
                }
            }
            var due = routines.Where(r => r.at <= Time.time).ToArray();
            routines.RemoveAll(r => r.at <= Time.time);
            foreach (var r in due)
            {
                Step(r.owner, r.routine);
            }
            while (destroys.Count > 0)
            {
                Object[] now = destroys.ToArray();
                destroys.Clear();
                foreach (Object o in now)
                {
                    DestroyNow(o);
                }
            }
        }

        /// <summary>
        /// Runs frames until the given seconds have passed.
        /// </summary>
        public static void Run(float seconds)
        {
            for (float end = Time.time + seconds; Time.time < end;)
            {
                Frame();
            }
        }

        /// <summary>
        /// Sets a field as the inspector would, private [SerializeField] ones included.
        /// </summary>
        public static void Set(object target, string field, object value)
        {
            for (Type t = target.GetType(); ; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, All | BindingFlags.DeclaredOnly);
                if (f != null)
                {
                    f.SetValue(target, value);
                    return;
                }
            }
        }

        /// <summary>
        /// Adds a component whose fields, given as name and value pairs, are set before its Awake.
        /// </summary>
        public static T Add<T>(GameObject go, params object[] fields) where T : Component
        {
            bool active = go.activeSelf;
            go.SetActive(false);
            T c = go.AddComponent<T>();
            for (int i = 0; i < fields.Length; i += 2)
            {
                Set(c, (string)fields[i], fields[i + 1]);
            }
            go.SetActive(active);
            return c;
        }

        internal static void Awake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake");
                starts.Add(c);
            }
        }

        /// <summary>
        /// The named method without parameters, on the class or its bases, private ones included.
        /// </summary>
        internal static MethodInfo Method(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, All | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null)
                {
                    return m;
                }
            }
            return null;
        }

        internal static bool Call(Component c, string name)
        {
            MethodInfo m = Method(c.GetType(), name);
            if (c.destroyed || m == null)
            {
                return false;
            }
            // An exception thrown by the method stops the whole run, whereas Unity logs exceptions
            // from event functions and goes on.
            m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
            return true;
        }

        internal static void Step(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.destroyed && routine.MoveNext())
            {
                // Only WaitForSeconds delays the routine. Any other yielded value, a nested
                // coroutine included, resumes next frame. Deactivating the object does not stop
                // the routine here, as it does in Unity.
                float wait = routine.Current is WaitForSeconds w ? w.seconds : 0;
                routines.Add((owner, routine, Time.time + wait));
            }
        }

        internal static void DestroyNow(Object o)
        {
            if (o.destroyed)
            {
                return;
            }
            if (o is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToArray())
                {
                    DestroyNow(child.gameObject);
                }
                foreach (Component c in g.components.ToArray())
                {
                    if (c.awoken)
                    {
                        Call(c, "OnDestroy");
                    }
                    c.destroyed = true;
                }
                g.transform.parent = null;
                scene.Remove(g);
            }
            else if (o is Component c)
            {
                if (c.awoken)
                {
                    Call(c, "OnDestroy");
                }
                c.gameObject.components.Remove(c);
            }
            o.destroyed = true;
        }
    }
}

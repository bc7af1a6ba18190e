// Stand-in for the Unity engine's objects, components and scene loop (UnityEngine). Unity is not
// rebuilt: this holds only the members that the game's scripts call, and Engine, the few calls with
// which the host gives it scenes and Resources and runs frames.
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

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        /// <summary>Clones a prefab with its children and its components' values.</summary>
        public static Object Instantiate(Object original)
        {
            GameObject clone = ((GameObject)original).Clone();
            clone.name += "(Clone)";
            return clone;
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void Destroy(Object obj) { Engine.doomed.Add((GameObject)obj); }

        public static void DontDestroyOnLoad(Object target) { Engine.kept.Add((GameObject)target); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.All().SelectMany(g => g.GetComponents<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.roots.Add(this);
        }

        /// <summary>The first object of that name in the loaded scene or among those kept.</summary>
        public static GameObject Find(string name) { return Engine.All().FirstOrDefault(g => g.name == name); }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component c in components.ToArray()) Engine.Call(c, methodName, value);
        }

        internal GameObject Clone()
        {
            GameObject clone = new GameObject(name) { tag = tag };
            clone.transform.position = transform.position;
            clone.transform.rotation = transform.rotation;
            clone.transform.localScale = transform.localScale;
            foreach (Component c in components) clone.components.Add(c.CopyTo(clone));
            foreach (Transform child in transform.children) child.gameObject.Clone().transform.SetParent(clone.transform);
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        /// <summary>Runs to the first yield at once, the rest one step a frame.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) Engine.coroutines.Add((this, routine));
        }
    }

    /// <summary>Keeps world values; moving a transform moves its children with it.</summary>
    public class Transform : Component
    {
        Vector3 world;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;
        public Transform parent { get; private set; }
        internal List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            get { return world; }
            set
            {
                foreach (Transform child in children) child.position += value - world;
                world = value;
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public Transform Find(string n) { return children.FirstOrDefault(t => t.gameObject.name == n); }

        public Transform FindChild(string n) { return Find(n); }

        public void SetParent(Transform p)
        {
            if (parent != null) parent.children.Remove(this); else Engine.roots.Remove(gameObject);
            parent = p;
            if (p != null) p.children.Add(this); else Engine.roots.Add(gameObject);
        }

        /// <summary>Turns about the object's own axes, z first, then x, then y.</summary>
        public void Rotate(float x, float y, float z)
        {
            rotation = new Quaternion(rotation.N * System.Numerics.Quaternion.CreateFromYawPitchRoll(y * Quaternion.Rad, x * Quaternion.Rad, z * Quaternion.Rad));
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            System.Numerics.Quaternion q = System.Numerics.Quaternion.CreateFromAxisAngle(System.Numerics.Vector3.Normalize(axis.N), angle * Quaternion.Rad);
            position = point + new Vector3(System.Numerics.Vector3.Transform((position - point).N, q));
            rotation = new Quaternion(q * rotation.N);
        }

        /// <summary>Turns the forward axis (z) toward the point, keeping up toward world y.</summary>
        public void LookAt(Vector3 worldPosition)
        {
            System.Numerics.Vector3 f = System.Numerics.Vector3.Normalize((worldPosition - position).N);
            System.Numerics.Vector3 r = System.Numerics.Vector3.Normalize(System.Numerics.Vector3.Cross(System.Numerics.Vector3.UnitY, f));
            System.Numerics.Vector3 u = System.Numerics.Vector3.Cross(f, r);
            rotation = new Quaternion(System.Numerics.Quaternion.CreateFromRotationMatrix(new System.Numerics.Matrix4x4(
                r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
        }
    }

    /// <summary>
    /// The host's side of the stand-in, which the engine's player does for itself: the scenes and
    /// Resources it is given, the objects of the loaded scene, and the frame.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 0.02f;

        public static Dictionary<string, Action> scenes;
        public static List<GameObject> roots;
        public static bool quit;
        internal static Dictionary<string, Object> assets;
        internal static Dictionary<string, int> prefs;
        internal static List<GameObject> kept, doomed;
        internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines;
        internal static string nextScene;
        internal static float levelStart;

        /// <summary>A fresh start: no scene, assets, settings, time or input.</summary>
        public static void Reset()
        {
            scenes = new Dictionary<string, Action>();
            roots = new List<GameObject>();
            assets = new Dictionary<string, Object>();
            prefs = new Dictionary<string, int>();
            kept = new List<GameObject>();
            doomed = new List<GameObject>();
            coroutines = new List<(MonoBehaviour, IEnumerator)>();
            quit = false;
            nextScene = null;
            Time.time = levelStart = 0;
            Input.mousePosition = Vector3.zero;
            Input.held = Input.wasHeld = false;
            EventSystems.EventSystem.current = new EventSystems.EventSystem();
        }

        /// <summary>Gives Resources these assets by name; prefabs leave the scene.</summary>
        public static void Asset(params Object[] list)
        {
            foreach (Object o in list)
            {
                assets[o.name] = o;
                roots.Remove(o as GameObject);
            }
        }

        /// <summary>
        /// One frame of FrameTime: a requested scene switch, the coroutines' next steps, Start for
        /// new behaviours, FixedUpdate, Update, then the objects destroyed in the frame.
        /// </summary>
        public static void Frame()
        {
            if (nextScene != null)
            {
                foreach (GameObject g in roots.Except(kept).ToList()) Remove(g);
                Application.loadedLevelName = nextScene;
                nextScene = null;
                levelStart = Time.time;
                scenes[Application.loadedLevelName]();
            }
            Time.time += FrameTime;
            foreach (var c in coroutines.ToList())
            {
                if (!c.owner.gameObject || !c.routine.MoveNext()) coroutines.Remove(c);
            }
            List<MonoBehaviour> live = Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled).ToList();
            foreach (MonoBehaviour b in live.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in live) Call(b, "FixedUpdate");
            foreach (MonoBehaviour b in live) Call(b, "Update");
            foreach (GameObject g in doomed.Where(g => !g.destroyed)) Remove(g);
            doomed.Clear();
            Input.wasHeld = Input.held;
        }

        internal static IEnumerable<GameObject> All() { return roots.ToList().SelectMany(Tree); }

        static IEnumerable<GameObject> Tree(GameObject g)
        {
            return new[] { g }.Concat(g.transform.children.ToList().SelectMany(t => Tree(t.gameObject)));
        }

        /// <summary>The method of that name, of any visibility, where the component has one.</summary>
        internal static void Call(Component c, string message, params object[] args)
        {
            c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, args);
        }

        static void Remove(GameObject g)
        {
            if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform); else roots.Remove(g);
            foreach (GameObject o in Tree(g))
            {
                o.destroyed = true;
                foreach (Component c in o.components) Call(c, "OnDestroy");
            }
        }
    }
}

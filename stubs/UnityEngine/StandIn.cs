// Stand-in of the Unity engine, not Unity itself: the calls that only the host makes, in place of
// the engine's loop and the scene files: register and load a scene, add objects and components,
// mark a prefab, give an animation state its length and event, click, press a key, run frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class StandIn
    {
        public const float DeltaTime = 0.02f;
        internal class Call { public MonoBehaviour Target; public string Method; public double Due; }
        internal class State { public string Name; public float Length; public string Event; }

        internal static double Now;
        internal static List<GameObject> Objects = new List<GameObject>();
        internal static List<Object> Destroys = new List<Object>();
        internal static List<Call> Invokes = new List<Call>();
        internal static HashSet<KeyCode> Pressed = new HashSet<KeyCode>(), Down = new HashSet<KeyCode>(), Up = new HashSet<KeyCode>();
        internal static string NextScene;
        static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        static Dictionary<(Type, string), MethodInfo> Methods = new Dictionary<(Type, string), MethodInfo>();

        public static string Scene { get; private set; }
        public static bool Ended { get; internal set; }

        public static void AddScene(string name, Action build) { Scenes[name] = build; }

        // Removes the current scene's objects, builds the named one, then wakes its objects.
        public static void Load(string name)
        {
            foreach (GameObject o in Objects) { o.Destroyed = true; }
            Objects.Clear();
            Invokes.Clear();
            Destroys.Clear();
            NextScene = null;
            Ended = false;
            Scene = name;
            Scenes[name]();
            foreach (Component c in Live<Component>()) { Send(c, "Awake"); }
        }

        public static T Add<T>(string name, Transform parent = null) where T : Component, new()
        {
            GameObject o = new GameObject(name);
            o.transform.parent = parent;
            return o.Attach(new T());
        }
        public static T Add<T>(GameObject o) where T : Component, new() { return o.Attach(new T()); }

        // A prefab is no part of the scene: no Awake, Start or Update.
        public static void Prefab(GameObject o) { o.Prefab = true; }

        public static void AddState(Animator a, string name, float length, string animationEvent = null)
        {
            a.States.Add(new State { Name = name, Length = length, Event = animationEvent });
        }

        // Down in the next frame, up in the one after.
        public static void Press(KeyCode key) { Pressed.Add(key); }

        /// <summary>
        /// Unity sends OnMouseDown and OnMouseUp only to objects hit through a collider, and
        /// OnPointerClick only through an event system raycast; here every component of the given
        /// object gets all three directly, with no hit test.
        /// </summary>
        public static void Click(GameObject o)
        {
            foreach (Component c in o.Components.ToArray()) { Send(c, "OnMouseDown"); }
            foreach (Component c in o.Components.ToArray()) { Send(c, "OnMouseUp"); }
            foreach (Component c in o.Components.ToArray())
            {
                if (c is IPointerClickHandler h) { h.OnPointerClick(new PointerEventData()); }
            }
        }

        /// <summary>
        /// Unity runs frames of measured length by itself; here the host runs Math.Round(seconds /
        /// 0.02) fixed frames, so 1.5 s gives 75.
        /// </summary>
        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / DeltaTime) && !Ended; i++) { Frame(); }
        }

        public static void Frame()
        {
            Now += DeltaTime;
            Up = Down;
            Down = Pressed;
            Pressed = new HashSet<KeyCode>();
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
            {
                if (!b.Started) { b.Started = true; Send(b, "Start"); }
            }
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
            {
                if (b.Started) { Send(b, "Update"); }
            }
            foreach (Call c in Invokes.Where(c => c.Due <= Now).ToList())
            {
                Invokes.Remove(c);
                if (c.Target != null) { Send(c.Target, c.Method); }
            }
            foreach (Animator a in Live<Animator>()) { a.Step(); }
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
            {
                if (b.Started) { Send(b, "LateUpdate"); }
            }
            foreach (Object o in Destroys.ToList()) { Kill(o); }
            Destroys.Clear();
            Objects.RemoveAll(o => o.Destroyed);
            if (NextScene != null) { Load(NextScene); }
        }

        static void Kill(Object o)
        {
            o.Destroyed = true;
            if (o is GameObject g)
            {
                g.transform.parent = null;
                Mark(g.transform);
            }
        }
        static void Mark(Transform t)
        {
            t.gameObject.Destroyed = true;
            foreach (Transform child in t.Children) { Mark(child); }
        }

        static List<T> Live<T>()
        {
            return Objects.Where(o => !o.Destroyed && o.InScene).SelectMany(o => o.Components).OfType<T>()
                .Where(c => !(c is Behaviour b) || b.enabled).ToList();
        }

        // Finds the method by name, private or public, also in base classes.
        internal static void Send(Component c, string method)
        {
            Type type = c.GetType();
            if (!Methods.TryGetValue((type, method), out MethodInfo m))
            {
                for (Type t = type; m == null && t != null; t = t.BaseType)
                {
                    // Only parameterless methods are found, so a message or animation event method
                    // with one parameter, which Unity would call, is skipped here.
                    m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                Methods[(type, method)] = m;
            }
            if (m == null) { return; }
            try { m.Invoke(c, null); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        }

        // Clones the tree under parent; a script keeps its public and [SerializeField] fields, the
        // stand-in's own components all their state, and references into the tree point at the
        // clone's parts. Awake then runs on the clone.
        internal static GameObject Clone(GameObject original, Transform parent)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<Component[]> pairs = new List<Component[]>();
            GameObject root = Copy(original, parent, map, pairs);
            foreach (Component[] p in pairs) { CopyFields(p[0], p[1], map); }
            foreach (Component[] p in pairs) { Send(p[1], "Awake"); }
            return root;
        }

        static GameObject Copy(GameObject o, Transform parent, Dictionary<Object, Object> map, List<Component[]> pairs)
        {
            GameObject c = new GameObject(o.name);
            c.SetActive(o.activeSelf);
            c.transform.parent = parent;
            c.transform.position = ReferenceEquals(parent, null) ? o.transform.position : parent.position + o.transform.position;
            c.transform.localScale = o.transform.localScale;
            map[o] = c;
            map[o.transform] = c.transform;
            foreach (Component k in o.Components.Where(k => !(k is Transform)))
            {
                Component n = c.Attach((Component)Activator.CreateInstance(k.GetType()));
                map[k] = n;
                pairs.Add(new[] { k, n });
            }
            foreach (Transform child in o.transform.Children.ToList()) { Copy(child.gameObject, c.transform, map, pairs); }
            return c;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            bool own = from.GetType().Assembly == typeof(Object).Assembly;
            for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (own || f.IsPublic || f.IsDefined(typeof(SerializeField)))
                    {
                        f.SetValue(to, Remap(f.GetValue(from), map));
                    }
                }
            }
        }

        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) { return map.TryGetValue(o, out Object m) ? m : o; }
            return v;
        }
    }
}

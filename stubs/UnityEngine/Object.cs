// Stand-in of the Unity engine, not Unity itself: the object, component and hierarchy types that
// the game's scripts call, working as Unity does for them. The host's calls are in StandIn.cs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string Name;
        internal bool Destroyed;
        public virtual string name { get { return Name; } set { Name = value; } }
        internal virtual bool Gone { get { return Destroyed; } }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool an = ReferenceEquals(a, null) || a.Gone, bn = ReferenceEquals(b, null) || b.Gone;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            return StandIn.Clone(original, parent);
        }
        public static void Destroy(Object obj)
        {
            StandIn.Destroys.Add(obj);
        }
    }

    public class GameObject : Object
    {
        internal List<Component> Components = new List<Component>();
        internal bool Prefab;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            transform = Attach(new Transform());
            StandIn.Objects.Add(this);
        }
        internal T Attach<T>(T c) where T : Component
        {
            c.gameObject = this;
            Components.Add(c);
            return c;
        }
        // Active, and not part of a prefab, up to the root.
        internal bool InScene
        {
            get
            {
                for (Transform t = transform; !ReferenceEquals(t, null); t = t.parent)
                {
                    if (!t.gameObject.activeSelf || t.gameObject.Prefab) { return false; }
                }
                return true;
            }
        }
        /// <summary>
        /// Only sets the flag; Unity also runs Awake on first activation and OnEnable or OnDisable
        /// when an object is switched on or off.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }
        public T GetComponent<T>()
        {
            foreach (Component c in Components)
            {
                if (c is T t) { return t; }
            }
            return default(T);
        }
        internal void Collect<T>(List<T> list)
        {
            if (!activeSelf) { return; }
            foreach (Component c in Components)
            {
                if (c is T t) { list.Add(t); }
            }
            foreach (Transform child in transform.Children)
            {
                child.gameObject.Collect(list);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        // As in Unity, a destroyed object's engine side is gone: its transform and Invoke throw.
        public Transform transform { get { return Gone ? throw new NullReferenceException(name + " is destroyed") : gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        internal override bool Gone { get { return Destroyed || gameObject.Destroyed; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>()
        {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }
        // The object itself first, then its children; inactive objects are left out.
        public T[] GetComponentsInChildren<T>()
        {
            List<T> list = new List<T>();
            gameObject.Collect(list);
            return list.ToArray();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool Started;
        public void Invoke(string methodName, float time)
        {
            if (Gone) { throw new NullReferenceException(name + " is destroyed"); }
            StandIn.Invokes.Add(new StandIn.Call { Target = this, Method = methodName, Due = StandIn.Now + time });
        }
    }

    public class Transform : Component
    {
        Transform Parent;
        internal List<Transform> Children = new List<Transform>();
        /// <summary>
        /// A plain stored value: moving a parent leaves its children's positions unchanged, while
        /// in Unity a child's world position follows its parent.
        /// </summary>
        public Vector3 position { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Transform parent
        {
            get { return Parent; }
            set
            {
                if (!ReferenceEquals(Parent, null)) { Parent.Children.Remove(this); }
                Parent = value;
                if (!ReferenceEquals(value, null)) { value.Children.Add(this); }
            }
        }
    }
}

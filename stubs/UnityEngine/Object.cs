// Stand-in for the Unity engine (not the engine itself): objects, components and transforms of the
// running scene, with just the members that the game scripts and the host program call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        [NonSerialized] internal bool destroyed;

        // A destroyed object equals null and converts to false, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        /// <summary>
        /// Clones the object with its children and their components into the running scene at that
        /// place, and wakes the clone at once.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = original.Clone(null);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.Sync();
            return clone;
        }

        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            if (obj is GameObject go)
            {
                go.MarkDestroyed();
                go.Sync();
            }
            else
            {
                Component c = (Component)obj;
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                c.Sync();
            }
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        /// <summary>Components of that type on the active objects of the running scene.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool prefab;
        private bool active = true;

        public Transform transform { get; }

        /// <summary>A new object joins the running scene.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        /// <summary>
        /// The host's: an object kept out of the scene, with the children set under it, only to be
        /// cloned by Instantiate.
        /// </summary>
        public static GameObject Prefab(string name) => new GameObject(name) { prefab = true };

        public bool activeSelf => active;

        /// <summary>Active itself and all its parents, and part of the running scene.</summary>
        public bool activeInHierarchy
        {
            get
            {
                if (!active || destroyed) return false;
                return transform.parent == null ? !prefab : transform.parent.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value)
        {
            active = value;
            Sync();
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Add(typeof(T));
            c.Sync();
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>The first one on this object or, depth first, its children; active ones only.</summary>
        public T GetComponentInChildren<T>()
        {
            if (!activeInHierarchy) return default(T);
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.children.Count; i++)
            {
                found = transform.children[i].gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

        internal Component Add(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>Sends the messages that this object's and its children's activity now calls for.</summary>
        internal void Sync()
        {
            foreach (Component c in components.ToArray()) c.Sync();
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Sync();
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            foreach (Component c in components) c.destroyed = true;
            foreach (Transform child in transform.children) child.gameObject.MarkDestroyed();
        }

        /// <summary>Copies the object, its components' fields and its children, without waking them.</summary>
        internal GameObject Clone(Transform parent)
        {
            GameObject clone = new GameObject(name) { tag = tag, active = active };
            clone.transform.SetParent(parent);
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localScale = transform.localScale;
            clone.transform.rotation = transform.rotation;
            foreach (Component c in components)
            {
                Component copy = clone.Add(c.GetType());
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (!f.IsDefined(typeof(NonSerializedAttribute))) f.SetValue(copy, f.GetValue(c));
                    }
                }
            }
            foreach (Transform child in transform.children) child.gameObject.Clone(clone.transform);
            return clone;
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal bool awake, on;

        [field: NonSerialized] public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        internal virtual bool Enabled => true;

        /// <summary>
        /// Awake when the object first becomes active, then OnEnable or OnDisable as activity and
        /// enabled change; coroutines stop with the object's activity.
        /// </summary>
        internal void Sync()
        {
            bool active = !destroyed && gameObject.activeInHierarchy && !Engine.loading;
            if (active && !awake)
            {
                awake = true;
                Engine.Send(this, "Awake");
            }
            bool now = active && Enabled;
            if (now != on)
            {
                on = now;
                Engine.Send(this, now ? "OnEnable" : "OnDisable");
            }
            if (!active) Engine.coroutines.RemoveAll(r => r.owner == this);
        }
    }

    public class Transform : Component
    {
        [NonSerialized] internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent { get; internal set; }

        /// <summary>World position: the parent's position plus localPosition.</summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        /// <summary>Moves the object under the new parent, keeping its world position.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = world;
        }
    }
}

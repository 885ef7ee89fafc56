// A stand-in for the Unity engine: objects, components and their lifecycle, written from what
// the game's scripts and the host call. Not Unity's own code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Equality with null is plain reference equality here; Unity's Object overloads == so that a
    /// destroyed object also compares equal to null.
    /// </summary>
    public class Object
    {
        private static int lastId;
        private readonly int id = ++lastId;

        public string name { get; set; }

        public int GetInstanceID() => id;

        /// <summary>
        /// Clones the original's whole object with its children and components. Serialized fields
        /// are copied; references into the cloned hierarchy point at the clones.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent = null) where T : Object
        {
            // Only a GameObject or a Component can be cloned here, and anything else throws;
            // Unity's Instantiate also clones other objects, such as ScriptableObjects.
            var source = original as GameObject ?? (original as Component).gameObject;
            var clones = new Dictionary<Object, Object>();
            var clone = Copy(source, clones);
            clone.name = source.name + "(Clone)";
            foreach (var pair in clones.Where(x => x.Key is Component).ToList())
            {
                CopyFields(pair.Key, pair.Value, clones);
            }

            clone.transform.SetParent(parent, false);
            clone.SetActive(source.activeSelf);
            return (T)clones[original];
        }

        /// <summary>
        /// Only components are searched, so FindObjectsOfType&lt;GameObject&gt; gives an empty
        /// array here, unlike Unity, which returns the active GameObjects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.all.Where(x => x.activeInHierarchy).SelectMany(x => x.components).OfType<T>().ToArray();

        private static GameObject Copy(GameObject source, Dictionary<Object, Object> clones)
        {
            var copy = new GameObject(source.name, source.transform.GetType());
            copy.SetActive(false);
            clones[source] = copy;
            clones[source.transform] = copy.transform;
            foreach (var component in source.components.Skip(1))
            {
                clones[component] = copy.AddComponent(component.GetType());
            }

            foreach (Transform child in source.transform)
            {
                var childCopy = Copy(child.gameObject, clones);
                childCopy.transform.SetParent(copy.transform, false);
                childCopy.SetActive(child.gameObject.activeSelf);
            }

            return copy;
        }

        private static void CopyFields(object source, object target, Dictionary<Object, Object> clones)
        {
            for (var type = source.GetType(); type != null; type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Public fields marked [NonSerialized] are copied here too; Unity's
                    // Instantiate leaves them out of the copy.
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !typeof(Delegate).IsAssignableFrom(field.FieldType))
                    {
                        field.SetValue(target, CopyValue(field.GetValue(source), clones));
                    }
                }
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> clones)
        {
            if (value is Object reference)
            {
                return clones.TryGetValue(reference, out var clone) ? clone : reference;
            }

            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy.SetValue(CopyValue(array.GetValue(i), clones), i);
                }

                return copy;
            }

            if (value == null || value is string || !value.GetType().IsClass || !value.GetType().IsDefined(typeof(SerializableAttribute), false))
            {
                return value;
            }

            // A [Serializable] class is copied field by field; what it keeps only at run time,
            // such as an event's listeners, starts afresh.
            var instance = Activator.CreateInstance(value.GetType());
            CopyFields(value, instance, clones);
            return instance;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        // Whether the behaviours were last told that this object is active in the hierarchy.
        private bool live;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)AddComponent(components.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform));
            all.Add(this);
            Refresh();
            foreach (var type in components.Where(x => !typeof(Transform).IsAssignableFrom(x)))
            {
                AddComponent(type);
            }
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf != value)
            {
                activeSelf = value;
                Refresh();
            }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (live)
            {
                (component as MonoBehaviour)?.SetLive(true);
            }

            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            Tree().Where(x => includeInactive || x.activeInHierarchy).SelectMany(x => x.components).OfType<T>().ToArray();

        private IEnumerable<GameObject> Tree() =>
            new[] { this }.Concat(transform.children.SelectMany(x => x.gameObject.Tree()));

        /// <summary>
        /// Tells the behaviours of this object and its children when their activity in the
        /// hierarchy changed: Awake the first time, then OnEnable or OnDisable.
        /// </summary>
        internal void Refresh()
        {
            var now = activeInHierarchy;
            if (live != now)
            {
                live = now;
                foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                {
                    behaviour.SetLive(now);
                }
            }

            foreach (var child in transform.children.ToList())
            {
                child.gameObject.Refresh();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// This is a plain field here, so setting it sends no OnEnable or OnDisable; Unity's
        /// enabled property sends them for a behaviour on an active object.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        internal void SetLive(bool live)
        {
            if (live && !awoken)
            {
                awoken = true;
                Send("Awake");
            }

            if (enabled)
            {
                Send(live ? "OnEnable" : "OnDisable");
            }
        }

        /// <summary>Calls a message method such as Awake, private ones included, if the script has it.</summary>
        internal void Send(string message)
        {
            for (var type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (method != null)
                {
                    ((Action)method.CreateDelegate(typeof(Action), this))();
                    return;
                }
            }
        }
    }

    public class ScriptableObject : Object
    {
    }

    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get; private set; }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            if (newParent == parent)
            {
                return;
            }

            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            gameObject.Refresh();
        }

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public class RectTransform : Transform
    {
    }
}

// Plain stand-in for the Unity engine: the object model (objects, game objects, components,
// behaviours and transforms) and the scene they live in. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string _name;

        public virtual string name { get { return _name; } set { _name = value; } }

        static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b) { return ReferenceEquals(a, b) || (Dead(a) && Dead(b)); }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !Dead(o); }

        /// <summary>Clones the whole GameObject with its children into the scene; returns the clone, or its matching component.</summary>
        public static Object Instantiate(Object original)
        {
            Component component = original as Component;
            GameObject source = component != null ? component.gameObject : (GameObject)original;
            GameObject copy = Clone(source, source.name + "(Clone)");
            copy.transform.localPosition = source.transform.position;
            if (component == null)
                return copy;
            return copy.components[source.components.IndexOf(component)];
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object copy = Instantiate(original);
            Transform t = copy is GameObject ? ((GameObject)copy).transform : ((Component)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        static GameObject Clone(GameObject source, string name)
        {
            GameObject copy = new GameObject(name);
            copy.tag = source.tag;
            foreach (Component c in source.components.Skip(1))
            {
                // MemberwiseClone copies fields shallowly, so reference fields of the copy still
                // point at the source's objects; Unity's Instantiate remaps references within the
                // cloned hierarchy to the clones.
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                // Copies wait for the next Host.Frame to get Awake and Start, whereas Unity calls
                // Awake during Instantiate.
                k.awoken = k.started = false;
                copy.components.Add(k);
            }
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.rotation = source.transform.rotation;
            foreach (Transform child in source.transform.children)
                Clone(child.gameObject, child.name).transform.Attach(copy.transform);
            return copy;
        }

        /// <summary>A component leaves its GameObject; a GameObject and its children leave the scene.</summary>
        public static void Destroy(Object obj)
        {
            // Removal is immediate here; Unity destroys the object after the current Update loop.
            Component c = obj as Component;
            if (c != null)
            {
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else if (obj is GameObject)
            {
                Transform t = ((GameObject)obj).transform;
                if (t.parent != null)
                    t.parent.children.Remove(t);
                Leave(t.gameObject);
            }
        }

        internal static void Leave(GameObject g)
        {
            g.destroyed = true;
            GameObject.scene.Remove(g);
            foreach (Component c in g.components)
                c.destroyed = true;
            foreach (Transform child in g.transform.children)
                Leave(child.gameObject);
        }

        public static Object FindObjectOfType(Type type)
        {
            return GameObject.scene.SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();

        /// <summary>
        /// Any string is accepted here; Unity throws when the tag is set to one not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform { get { return (Transform)components[0]; } }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            scene.Add(this);
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T));
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        /// <summary>Itself first, then its children, depth first.</summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
                if (found == null)
                    found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // This gives null for any tag that no object carries; Unity instead throws when the
            // tag is not defined.
            return scene.FirstOrDefault(g => g.tag == tag);
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
    }

    public class MonoBehaviour : Component
    {
        static readonly Dictionary<Tuple<Type, string>, MethodInfo> messages = new Dictionary<Tuple<Type, string>, MethodInfo>();

        /// <summary>Calls the message by name, private or public; an exception it throws is rethrown as it is.</summary>
        internal void Call(string message, object arg = null)
        {
            Tuple<Type, string> key = Tuple.Create(GetType(), message);
            MethodInfo m;
            if (!messages.TryGetValue(key, out m))
                messages[key] = m = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null)
                return;
            try
            {
                m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        /// <summary>Sends a message to every started, live behaviour of a GameObject.</summary>
        internal static void Send(GameObject g, string message, object arg)
        {
            foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray())
                if (m.started && !m.destroyed)
                    m.Call(message, arg);
        }
    }

    /// <summary>Position, scale and rotation; a child keeps its place relative to its parent, scaled by the parent's scale.</summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
        }

        internal Vector3 lossyScale
        {
            get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
        }

        public Vector3 position
        {
            // The parent's rotation is not applied to the child's offset, unlike in Unity.
            get { return _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition); }
            set { localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }

        /// <summary>Setting it keeps the world position, as Unity does.</summary>
        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 p = position;
                Attach(value);
                position = p;
            }
        }

        internal void Attach(Transform newParent)
        {
            if (_parent != null)
                _parent.children.Remove(this);
            _parent = newParent;
            if (newParent != null)
                newParent.children.Add(this);
        }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            Vector3 d = point - position, s = lossyScale;
            return new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
        }

        public Transform Find(string name)
        {
            // Only a direct child whose name matches exactly is found; Unity also accepts a path
            // such as "a/b".
            return children.FirstOrDefault(c => c.name == name);
        }
    }
}

// Stand-in for the Unity engine (namespace UnityEngine): objects, game objects, components and
// transforms, with only the members that the game's scripts call. Not the engine itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Only a GameObject can be copied here, and anything else throws NotSupportedException.
        /// Unity's Instantiate also clones components and assets.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            if (original is GameObject gameObject)
                return gameObject.Copy(null, gameObject.name + "(Clone)");
            throw new NotSupportedException("Instantiate of " + original.GetType().Name);
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj)
        {
            if (obj != null) Engine.pendingDestroy.Add(obj);
        }

        /// <summary>
        /// Marks the root of the object's hierarchy, whereas Unity honours this only for root
        /// objects and components on them.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj)
        {
            if (obj is GameObject gameObject) gameObject.transform.root.gameObject.keep = true;
            else if (obj is Component component) DontDestroyOnLoad(component.gameObject);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelf = true, keep, asset;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; private set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool asset)
        {
            this.name = name;
            this.asset = asset;
            transform = new Transform();
            Attach(transform);
            if (!asset) Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only sets the flag, whereas Unity also calls OnEnable or OnDisable on the scripts.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        /// <summary>
        /// Matches by exact name only, whereas Unity also accepts a path with slashes.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        /// <summary>
        /// Never throws, whereas Unity throws for a tag that is not defined.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        public T AddComponent<T>() where T : Component, new() { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(string className) { return AddComponent(Engine.FindType(className)); }
        Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            Attach(component);
            if (component is MonoBehaviour behaviour) Engine.Added(behaviour);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>() where T : Component { return (T)components.FirstOrDefault(c => c is T && !c.destroyed); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed); }

        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        // A copy of this object, its components and its children; the scripts on it wake.
        internal GameObject Copy(Transform parent, string copyName)
        {
            GameObject copy = new GameObject(copyName) { tag = tag, layer = layer, activeSelf = activeSelf };
            copy.transform.CopyFrom(transform);
            copy.transform.SetParent(parent);
            List<MonoBehaviour> woken = new List<MonoBehaviour>();
            foreach (Component component in components.Where(c => !(c is Transform) && !c.destroyed))
            {
                Component clone = component.Clone();
                copy.Attach(clone);
                if (clone is MonoBehaviour behaviour) woken.Add(behaviour);
            }
            foreach (Transform child in transform.children.ToList())
                child.gameObject.Copy(copy.transform, child.gameObject.name);
            foreach (MonoBehaviour behaviour in woken) Engine.Added(behaviour);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }

        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public Collider collider { get { return gameObject.collider; } }
        public Renderer renderer { get { return gameObject.renderer; } }
        public AudioSource audio { get { return gameObject.audio; } }

        /// <summary>
        /// A shallow memberwise copy, so references to objects inside the copied hierarchy still
        /// point at the originals. Unity's Instantiate remaps them to the clones.
        /// </summary>
        internal virtual Component Clone() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public bool useGUILayout = true;
        internal bool started;

        internal override Component Clone()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Clone();
            copy.started = false;
            return copy;
        }
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        /// <summary>
        /// A parent never moves or turns its children here, unlike Unity, where position and
        /// rotation are world values composed from the parent's.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        public Transform root { get { return parent == null ? this : parent.root; } }

        public Vector3 eulerAngles
        {
            get { return rotation.eulerAngles; }
            set { rotation = Quaternion.Euler(value); }
        }

        internal void SetParent(Transform newParent)
        {
            if (parent != null) parent.children.Remove(this);
            parent = newParent;
            if (parent != null) parent.children.Add(this);
        }

        public Transform FindChild(string childName)
        {
            return children.FirstOrDefault(c => c.gameObject.name == childName && !c.destroyed);
        }

        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }
        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            rotation = relativeTo == Space.Self ? rotation * Quaternion.Euler(eulers) : Quaternion.Euler(eulers) * rotation;
        }

        internal void CopyFrom(Transform other)
        {
            position = other.position;
            rotation = other.rotation;
            localScale = other.localScale;
        }
    }

    public class Camera : Behaviour
    {
        static Camera cached;

        // The active object tagged MainCamera.
        public static Camera main
        {
            get
            {
                // Ignores whether the Camera is enabled, unlike Unity.
                if (cached != null && cached.gameObject.tag == "MainCamera" && cached.gameObject.activeInHierarchy) return cached;
                GameObject found = GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault();
                cached = found == null ? null : found.GetComponent<Camera>();
                return cached;
            }
        }
    }
}

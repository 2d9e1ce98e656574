// Stand-in for the Unity engine: objects, components and the registry of live GameObjects.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the engine keeps: finds, copies and destroys objects.
    /// </summary>
    public class Object
    {
        /// <summary>
        /// There is no == overload here, so a destroyed object does not compare equal to null as it
        /// does in Unity.
        /// </summary>
        public string name { get; set; }

        public static T FindObjectOfType<T>(bool includeInactive = false) where T : Object
        {
            return FindObjectsOfType<T>(includeInactive).FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>(bool includeInactive = false) where T : Object
        {
            return Engine.objects.Where(o => includeInactive || o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject is copied here, without its children, and the copied fields keep
            // pointing at the source's objects. Unity also copies children and remaps references
            // into the copy.
            GameObject source = (GameObject)(Object)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.activeSelf = source.activeSelf;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.localScale = source.transform.localScale;
            foreach (Component component in source.components.Skip(1))
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                clone.awake = false;
                clone.started = false;
                copy.components.Add(clone);
            }
            return (T)(Object)copy;
        }

        public static void Destroy(Object obj)
        {
            // The object is removed at once here; Unity destroys at the end of the frame and also
            // accepts components.
            GameObject gameObject = (GameObject)obj;
            gameObject.destroyed = true;
            Engine.objects.Remove(gameObject);
            foreach (GameObject child in Engine.objects.Where(o => o.transform.parent == gameObject.transform).ToList())
            {
                Destroy(child);
            }
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    /// <summary>
    /// A scene object: a name, tag, layer, active flag and its components, the first its Transform.
    /// </summary>
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        internal bool kept;
        /// <summary>
        /// Any string is accepted as a tag here; Unity throws for a tag that is not defined.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf { get; internal set; } = true;

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            List<GameObject> family = Engine.objects.Where(o => o.transform.IsUnder(transform)).ToList();
            List<bool> before = family.Select(o => o.activeInHierarchy).ToList();
            activeSelf = value;
            for (int i = 0; i < family.Count; ++i)
            {
                if (family[i].activeInHierarchy != before[i])
                {
                    foreach (Behaviour behaviour in family[i].components.OfType<Behaviour>().Where(b => b.awake && b.enabled).ToList())
                    {
                        Engine.Send(behaviour, value ? "OnEnable" : "OnDisable");
                    }
                }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            // As the engine does, only a component or an interface may be asked for.
            if (!typeof(Component).IsAssignableFrom(typeof(T)) && !typeof(T).IsInterface)
            {
                throw new System.ArgumentException(typeof(T).Name + " is not a component or an interface");
            }
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToList())
            {
                Engine.Send(component, methodName, value);
            }
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    /// <summary>
    /// A part of a GameObject.
    /// </summary>
    public class Component : Object
    {
        internal bool awake;
        internal bool started;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool TryGetComponent<T>(out T component)
        {
            component = GetComponent<T>();
            return component != null;
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }
    }

    /// <summary>
    /// A component that can be turned on and off.
    /// </summary>
    public class Behaviour : Component
    {
        private bool isEnabled = true;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                bool changed = isEnabled != value;
                isEnabled = value;
                if (changed && awake && gameObject.activeInHierarchy)
                {
                    Engine.Send(this, value ? "OnEnable" : "OnDisable");
                }
            }
        }
    }

    /// <summary>
    /// Base of the game's scripts; the engine calls their message methods by name.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
    }

    /// <summary>
    /// Position, rotation and scale, local to the parent; world values compose with the parent's.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        private Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 forward
        {
            get { return rotation * Vector3.forward; }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            parentTransform = newParent;
            if (worldPositionStays)
            {
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Vector3 TransformDirection(Vector3 direction)
        {
            return rotation * direction;
        }

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers);
        }

        internal bool IsUnder(Transform ancestor)
        {
            return this == ancestor || (parent != null && parent.IsUnder(ancestor));
        }
    }
}

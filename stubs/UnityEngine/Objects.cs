// A plain stand-in for the Unity engine, which these machines lack: scene objects, components
// and their hierarchy, with only the members the game's scripts call. Translation only.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>Destroys a GameObject, with its children, at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.doomed.Add((GameObject)obj);

        /// <summary>
        /// Ignores rotation, always activates the copy and keeps the original's name. Unity applies
        /// the rotation, leaves a copy of an inactive object inactive and appends (Clone) to the
        /// name.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Copy(original, null);
            copy.SetActive(true);
            copy.transform.position = position;
            return copy;
        }

        private static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject { name = original.name, tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localEulerAngles = original.transform.localEulerAngles;
            copy.transform.localScale = original.transform.localScale;
            foreach (Component c in original.components) copy.Attach((Component)c.MemberwiseClone());
            foreach (Transform child in original.transform.children) Copy(child.gameObject, copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool started;
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        /// <summary>Calls a message such as Awake, Update or OnTriggerEnter2D by name, as Unity does.</summary>
        internal void Call(string message, params object[] args) =>
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
    }

    public class GameObject : Object
    {
        public Transform transform;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        internal List<Component> components = new List<Component>();
        internal bool destroyed;

        public GameObject()
        {
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        internal bool live => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.live);
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        internal Component Attach(Component c)
        {
            c.gameObject = this;
            c.started = false;
            components.Add(c);
            // Runs Awake even on an inactive object; Unity waits until the object first becomes
            // active.
            c.Call("Awake");
            return c;
        }
    }

    public class Transform : Component
    {
        private Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        public Vector3 localEulerAngles { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // Adds only the parent's position; Unity also applies the parent's rotation and scale.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
    }
}

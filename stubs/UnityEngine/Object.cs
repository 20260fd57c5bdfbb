// Stands in for the Unity engine: objects, the scene's hierarchy and the scripts' base classes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        private static int nextID;
        private int instanceID = ++nextID;

        public string name { get; set; }

        public int GetInstanceID()
        {
            return instanceID;
        }

        /// <summary>
        /// Copies the object with its children and their components' field values under parent,
        /// placed at position in the world.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent)
        {
            GameObject copy = ((GameObject)original).Copy(parent);
            copy.transform.position = position;
            return copy;
        }

        /// <summary>
        /// The scripts destroy whole objects only: out of the hierarchy and the scene, so nothing
        /// finds or updates it again.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = (GameObject)obj;
            go.transform.parent = null;
            GameObject.scene.Remove(go);
        }

        internal void NewID()
        {
            instanceID = ++nextID;
        }
    }

    public class GameObject : Object
    {
        /// <summary>
        /// The scene's root objects in hierarchy order; an object outside it and its children are
        /// not in the scene.
        /// </summary>
        public static readonly List<GameObject> scene = new List<GameObject>();

        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            tag = "Untagged";
            activeSelf = true;
            transform = new Transform();
            transform.gameObject = this;
            scene.Add(this);
        }

        public Transform transform { get; private set; }
        public string tag { get; set; }
        public bool activeSelf { get; private set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent != null ? transform.parent.gameObject.activeInHierarchy : scene.Contains(this)); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            T[] found = GetComponents<T>();
            return found.Length > 0 ? found[0] : default(T);
        }

        /// <summary>
        /// Every component of type T on this object, in the order they were added.
        /// </summary>
        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in components)
            {
                if (c is T)
                {
                    found.Add((T)(object)c);
                }
            }
            return found.ToArray();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        /// <summary>
        /// Active objects only, depth first in hierarchy order; an inactive parent hides its children.
        /// </summary>
        public static GameObject Find(string name)
        {
            List<GameObject> found = FindActive(go => go.name == name);
            return found.Count > 0 ? found[0] : null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return FindActive(go => go.tag == tag).ToArray();
        }

        private static List<GameObject> FindActive(Predicate<GameObject> match)
        {
            List<GameObject> found = new List<GameObject>();
            Stack<Transform> open = new Stack<Transform>();
            for (int i = scene.Count - 1; i >= 0; i--)
            {
                open.Push(scene[i].transform);
            }
            while (open.Count > 0)
            {
                Transform t = open.Pop();
                if (!t.gameObject.activeSelf)
                {
                    continue;
                }
                if (match(t.gameObject))
                {
                    found.Add(t.gameObject);
                }
                for (int i = t.children.Count - 1; i >= 0; i--)
                {
                    open.Push(t.children[i]);
                }
            }
            return found;
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name);
            copy.tag = tag;
            copy.activeSelf = activeSelf;
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            foreach (Component c in components)
            {
                copy.components.Add(c.CopyFor(copy));
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.Copy(copy.transform);
            }
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal Component CopyFor(GameObject go)
        {
            Component copy = (Component)MemberwiseClone();
            copy.NewID();
            copy.gameObject = go;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    /// <summary>
    /// The host calls Start, Update and the mouse and trigger messages that a script declares.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
    }

    /// <summary>
    /// Position only: position is the parent's position plus localPosition.
    /// </summary>
    public class Transform : Component, IEnumerable
    {
        private Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : Vector3.Add(parentTransform.position, localPosition, 1); }
            set { localPosition = parentTransform == null ? value : Vector3.Add(value, parentTransform.position, -1); }
        }

        /// <summary>
        /// Setting it keeps localPosition and moves the object from its old parent's children, or
        /// the scene's roots, to the new ones.
        /// </summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                else
                {
                    GameObject.scene.Remove(gameObject);
                }
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                else
                {
                    GameObject.scene.Add(gameObject);
                }
            }
        }

        public Transform FindChild(string name)
        {
            return children.Find(c => c.gameObject.name == name);
        }

        /// <summary>
        /// Among the parent's children; the scripts order only objects that have a parent.
        /// </summary>
        public void SetSiblingIndex(int index)
        {
            parentTransform.children.Remove(this);
            parentTransform.children.Insert(Math.Max(0, Math.Min(index, parentTransform.children.Count)), this);
        }

        public int GetSiblingIndex()
        {
            return parentTransform.children.IndexOf(this);
        }

        public void Translate(Vector3 translation)
        {
            position = Vector3.Add(position, translation, 1);
        }

        /// <summary>
        /// The direct children in order, as the host walks the hierarchy.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return children.ToArray().GetEnumerator();
        }
    }
}

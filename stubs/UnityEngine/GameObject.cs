// A stand-in for the Unity engine, written from what the game's scripts call: GameObject.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;

        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }

        /// <summary>
        /// A new root of the active scene. Of the component types, only typeof(RectTransform) is
        /// taken: the object's transform is then a RectTransform.
        /// </summary>
        public GameObject(string name, params Type[] components)
            : this(name, Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform())
        {
            SceneManager.active.roots.Add(this);
        }

        internal GameObject(string name, Transform transform)
        {
            this.name = name;
            this.transform = transform;
            Attach(transform);
        }

        /// <summary>
        /// For the host: an object in no scene, as a prefab is. No Find sees it and nothing of it
        /// runs.
        /// </summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, new Transform());
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value)
            {
                return;
            }
            bool was = activeInHierarchy;
            activeSelf = value;
            Transform root = transform;
            while (root.parent != null)
            {
                root = root.parent;
            }
            if (!was && activeInHierarchy && !SceneManager.building && SceneManager.active.roots.Contains(root.gameObject))
            {
                Awaken();
            }
        }

        /// <summary>
        /// Awake the first time and OnEnable each time, on the behaviours of this object and its
        /// children that are active in the hierarchy.
        /// </summary>
        internal void Awaken()
        {
            foreach (Transform t in transform.Tree())
            {
                if (t.gameObject.activeInHierarchy)
                {
                    foreach (Component component in t.gameObject.components.ToArray())
                    {
                        (component as MonoBehaviour)?.Wake();
                    }
                }
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        public T[] GetComponents<T>()
        {
            var found = new List<T>();
            foreach (Component component in components)
            {
                if (component is T one)
                {
                    found.Add(one);
                }
            }
            return found.ToArray();
        }

        /// <summary>
        /// Calls the method of that name on each behaviour of this object that has it.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
            {
                behaviour.Call(methodName, value);
            }
        }

        /* The Find calls see only objects of the active scene that are active in the hierarchy,
         * in hierarchy order. */
        public static GameObject Find(string name)
        {
            foreach (GameObject go in SceneManager.active.All())
            {
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            GameObject[] found = FindGameObjectsWithTag(tag);
            return found.Length > 0 ? found[0] : null;
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var found = new List<GameObject>();
            foreach (GameObject go in SceneManager.active.All())
            {
                if (go.tag == tag && go.activeInHierarchy)
                {
                    found.Add(go);
                }
            }
            return found.ToArray();
        }
    }
}

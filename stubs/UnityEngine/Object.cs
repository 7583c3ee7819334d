// A stand-in for the Unity engine, written from what the game's scripts call: Object, with
// Instantiate and Destroy.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal static readonly List<GameObject> doomed = new List<GameObject>();

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        /// <summary>
        /// A copy of original with its children and components, named "NAME(Clone)", at position, a
        /// root of the active scene. Fields of the copied components that point into the original
        /// point into the copy. Awake and OnEnable run on the copy at once.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, map);
            copy.name = original.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component from)
                {
                    CopyFields(from, (Component)pair.Value, map);
                }
            }
            copy.transform.localPosition = position;
            copy.transform.localEulerAngles = new Vector3(0, 0, 0);
            SceneManager.active.roots.Add(copy);
            copy.Awaken();
            return copy;
        }

        /// <summary>
        /// The object is gone at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            doomed.Add((GameObject)obj);
        }

        internal static void DestroyPending()
        {
            foreach (GameObject go in doomed)
            {
                foreach (Transform t in go.transform.Tree())
                {
                    t.gameObject.destroyed = true;
                }
                go.transform.Detach();
            }
            doomed.Clear();
            MonoBehaviour.CancelDestroyed();
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(original.name, (Transform)Activator.CreateInstance(original.transform.GetType()));
            copy.tag = original.tag;
            copy.activeSelf = original.activeSelf;
            copy.transform.localPosition = original.transform.localPosition;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component component in original.components)
            {
                if (component != original.transform)
                {
                    var added = (Component)Activator.CreateInstance(component.GetType());
                    copy.Attach(added);
                    map[component] = added;
                }
            }
            foreach (Transform child in original.transform.children)
            {
                Transform copied = Copy(child.gameObject, map).transform;
                copied.parentTransform = copy.transform;
                copy.transform.children.Add(copied);
            }
            return copy;
        }

        /// <summary>
        /// Copies the serialized fields (public or [SerializeField]), as Unity copies a prefab.
        /// </summary>
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(flags))
                {
                    if (field.IsPublic || field.IsDefined(typeof(SerializeField)))
                    {
                        field.SetValue(to, Remap(field.GetValue(from), map));
                    }
                }
            }
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj && map.TryGetValue(obj, out Object mapped))
            {
                return mapped;
            }
            if (value is Object[] array)
            {
                var copy = (Object[])array.Clone();
                for (int i = 0; i < copy.Length; i++)
                {
                    copy[i] = (Object)Remap(array[i], map);
                }
                return copy;
            }
            return value;
        }
    }

    /// <summary>
    /// Marks a private field that a scene or prefab sets.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}

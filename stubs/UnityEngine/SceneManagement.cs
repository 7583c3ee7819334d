// A stand-in for the Unity engine, written from what the game's scripts call: scenes, made by
// the host's builders, and SceneManager.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public class Scene
    {
        internal readonly List<GameObject> roots = new List<GameObject>();

        internal Scene(string name)
        {
            this.name = name;
        }

        public string name { get; }

        public GameObject[] GetRootGameObjects()
        {
            return roots.ToArray();
        }

        /// <summary>
        /// Every object of the scene, in hierarchy order.
        /// </summary>
        internal List<GameObject> All()
        {
            var all = new List<GameObject>();
            foreach (GameObject root in roots.ToArray())
            {
                foreach (Transform t in root.transform.Tree())
                {
                    all.Add(t.gameObject);
                }
            }
            return all;
        }

        internal List<T> Components<T>()
        {
            var found = new List<T>();
            foreach (GameObject go in All())
            {
                found.AddRange(go.GetComponents<T>());
            }
            return found;
        }
    }

    public static class SceneManager
    {
        /// <summary>
        /// The host's builders, by scene name.
        /// </summary>
        public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static Scene active = new Scene("");
        internal static bool building;
        static string pending;

        /// <summary>
        /// The scene changes at the end of the frame; static fields keep their values.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            pending = sceneName;
        }

        public static Scene GetSceneAt(int index)
        {
            return active;
        }

        internal static void LoadPending()
        {
            if (pending == null)
            {
                return;
            }
            string name = pending;
            pending = null;
            MonoBehaviour.CancelAll();
            Object.doomed.Clear();
            active = new Scene(name);
            building = true;
            try
            {
                builders[name]();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject root in active.GetRootGameObjects())
            {
                root.Awaken();
            }
        }
    }
}

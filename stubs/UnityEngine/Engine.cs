// A stand-in for the Unity engine, written from what the game's scripts call: Time, Input,
// Random, Debug, Application and the frame that the host runs.
using System;
using System.Collections.Generic;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        internal static double time;

        /// <summary>
        /// The frame's length times timeScale.
        /// </summary>
        public static float deltaTime { get; private set; }

        internal static void Advance(float unscaledDeltaTime)
        {
            deltaTime = unscaledDeltaTime * timeScale;
            time += deltaTime;
        }
    }

    public enum KeyCode
    {
        Escape
    }

    /// <summary>
    /// The input that the host set for this frame.
    /// </summary>
    public static class Input
    {
        /// <summary>
        /// The names of the keys held: up, down, left, right, escape.
        /// </summary>
        public static readonly HashSet<string> keys = new HashSet<string>();
        public static bool mouseHeld;
        public static Vector3 mousePosition;
        static bool mouseDown;
        static bool mouseWasHeld;

        public static bool GetKey(string name)
        {
            return keys.Contains(name);
        }

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key.ToString().ToLowerInvariant());
        }

        /// <summary>
        /// True only in the frame the left button goes down.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return button == 0 && mouseDown;
        }

        public static bool GetMouseButton(int button)
        {
            return button == 0 && mouseHeld;
        }

        internal static void NextFrame()
        {
            mouseDown = mouseHeld && !mouseWasHeld;
            mouseWasHeld = mouseHeld;
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>
        /// From min up to max, max excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void DrawRay(Vector3 start, Vector3 dir)
        {
        }
    }

    public static class Application
    {
        /// <summary>
        /// Raised by Quit; the host prints "quit" and ends.
        /// </summary>
        public static event Action quitting;

        public static void Quit()
        {
            quitting?.Invoke();
        }

        /// <summary>
        /// There is no browser here: the address is printed.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("open URL " + url);
        }
    }

    /// <summary>
    /// The engine's frame, which the host runs.
    /// </summary>
    public static class PlayerLoop
    {
        /// <summary>
        /// Loads a scene at once, as at the end of a frame.
        /// </summary>
        public static void Load(string sceneName)
        {
            SceneManager.LoadScene(sceneName);
            SceneManager.LoadPending();
        }

        /// <summary>
        /// Start of the behaviours not yet started, Update, the invokes that are due, the agents'
        /// moves, then Destroys and a pending scene load; all in hierarchy order.
        /// </summary>
        public static void RunFrame(float unscaledDeltaTime)
        {
            Time.Advance(unscaledDeltaTime);
            Input.NextFrame();
            List<MonoBehaviour> behaviours = SceneManager.active.Components<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.started && behaviour.runs)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.started && behaviour.runs)
                {
                    behaviour.Call("Update");
                }
            }
            MonoBehaviour.RunDueInvokes();
            foreach (NavMeshAgent agent in SceneManager.active.Components<NavMeshAgent>())
            {
                agent.Move();
            }
            Object.DestroyPending();
            SceneManager.LoadPending();
        }
    }
}

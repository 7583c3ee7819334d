// A stand-in for the Unity engine, written from what the game's scripts call: Component,
// Behaviour and MonoBehaviour, with Invoke.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        /// <summary>
        /// This tag is read-only in this stub, unlike Unity, where Component.tag can also be set.
        /// </summary>
        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Itself, then its active children, depth first.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
            {
                if (transform.GetChild(i).gameObject.activeInHierarchy)
                {
                    found = transform.GetChild(i).GetComponentInChildren<T>();
                }
            }
            return found;
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// enabled is a plain field in this stub, so setting it calls neither OnEnable nor
        /// OnDisable. In Unity, changing enabled on an active object calls them.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        /* A call by name that is due at a time of the scaled clock, and again every rate seconds
         * when rate is above 0. */
        class Invocation
        {
            public MonoBehaviour behaviour;
            public string method;
            public double due;
            public float rate;
        }

        static readonly List<Invocation> invocations = new List<Invocation>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool awoken;
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, 0f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invocations.Add(new Invocation { behaviour = this, method = methodName, due = Time.time + time, rate = repeatRate });
        }

        /// <summary>
        /// Cancels all of this behaviour's invokes.
        /// </summary>
        public void CancelInvoke()
        {
            invocations.RemoveAll(i => i.behaviour == this);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        internal bool runs
        {
            get { return enabled && !gameObject.destroyed && gameObject.activeInHierarchy; }
        }

        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            if (enabled)
            {
                Call("OnEnable");
            }
        }

        /// <summary>
        /// Calls the method of that name, public or not, when the script has it.
        /// </summary>
        internal void Call(string methodName, object argument = null)
        {
            MethodInfo method = Method(GetType(), methodName);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { argument });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }

        static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo found))
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
                {
                    found = t.GetMethod(name, flags);
                }
                methods[(type, name)] = found;
            }
            return found;
        }

        /// <summary>
        /// Runs the invokes that are due, earliest first.
        /// </summary>
        internal static void RunDueInvokes()
        {
            while (true)
            {
                Invocation next = null;
                foreach (Invocation i in invocations)
                {
                    if (i.due <= Time.time && (next == null || i.due < next.due))
                    {
                        next = i;
                    }
                }
                if (next == null)
                {
                    return;
                }
                if (next.rate > 0)
                {
                    next.due += next.rate;
                }
                else
                {
                    invocations.Remove(next);
                }
                next.behaviour.Call(next.method);
            }
        }

        internal static void CancelDestroyed()
        {
            invocations.RemoveAll(i => i.behaviour.gameObject.destroyed);
        }

        internal static void CancelAll()
        {
            invocations.Clear();
        }
    }
}

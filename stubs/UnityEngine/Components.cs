// A stand-in for the Unity engine, written from what the game's scripts call: Animator,
// Rigidbody, Collider, Collision, AudioSource, Renderer, Material and Camera. Nothing is drawn,
// played or simulated.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>
        /// For the host: the parameters set, in the order first set.
        /// </summary>
        public IEnumerable<KeyValuePair<string, object>> parameters
        {
            get { return values; }
        }

        public void SetBool(string name, bool value)
        {
            values[name] = value;
        }

        public void SetInteger(string name, int value)
        {
            values[name] = value;
        }

        public bool GetBool(string name)
        {
            return values.TryGetValue(name, out object value) && (bool)value;
        }

        public int GetInteger(string name)
        {
            return values.TryGetValue(name, out object value) ? (int)value : 0;
        }
    }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotation = 112,
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public class Collider : Component
    {
    }

    /// <summary>
    /// What OnCollisionEnter receives: the object that was hit.
    /// </summary>
    public class Collision
    {
        public Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public class AudioSource : Behaviour
    {
        public void Play()
        {
        }

        public void Stop()
        {
        }
    }

    public class Material : Object
    {
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Camera : Behaviour
    {
    }
}

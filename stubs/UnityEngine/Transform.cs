// A stand-in for the Unity engine, written from what the game's scripts call: Transform and
// RectTransform. Positions add up along the parents; rotations are Euler angles in degrees.
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;

        public Vector3 localEulerAngles;

        public Vector3 position
        {
            // Unlike Unity, where the world position also takes in the parents' rotation and
            // scale, this stub only adds the parents' positions.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Vector3 right
        {
            get { return Rotate(new Vector3(1, 0, 0)); }
        }

        public Vector3 forward
        {
            get { return Rotate(new Vector3(0, 0, 1)); }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Detach();
                // Unity's parent setter keeps the world position, but this stub keeps
                // localPosition, so the world position moves with the new parent.
                parentTransform = value;
                if (value != null)
                {
                    value.children.Add(this);
                }
                else
                {
                    SceneManager.active.roots.Add(gameObject);
                }
            }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// A direct child by name, active or not.
        /// </summary>
        public Transform Find(string n)
        {
            // Unity's Find also follows slash paths such as "a/b" to a grandchild, but this stub
            // only matches a direct child's exact name.
            return children.Find(child => child.name == n);
        }

        /// <summary>
        /// Turns the forward axis toward a point in the world.
        /// </summary>
        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            if (d.magnitude > 0)
            {
                float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
                // Unity's LookAt sets the world rotation, but this stub sets localEulerAngles with
                // roll 0 and ignores the parent's rotation.
                localEulerAngles = new Vector3(Degrees(Math.Atan2(-d.y, flat)), Degrees(Math.Atan2(d.x, d.z)), 0);
            }
        }

        internal void Detach()
        {
            if (parentTransform != null)
            {
                parentTransform.children.Remove(this);
            }
            else
            {
                SceneManager.active.roots.Remove(gameObject);
            }
            parentTransform = null;
        }

        /// <summary>
        /// This transform and all below it, in hierarchy order.
        /// </summary>
        internal List<Transform> Tree()
        {
            var list = new List<Transform>();
            AddTree(list);
            return list;
        }

        void AddTree(List<Transform> list)
        {
            list.Add(this);
            foreach (Transform child in children)
            {
                child.AddTree(list);
            }
        }

        /* Unity's order: about z, then x, then y. */
        Vector3 Rotate(Vector3 v)
        {
            double x = Radians(localEulerAngles.x), y = Radians(localEulerAngles.y), z = Radians(localEulerAngles.z);
            double a = v.x * Math.Cos(z) - v.y * Math.Sin(z), b = v.x * Math.Sin(z) + v.y * Math.Cos(z), c = v.z;
            double b2 = b * Math.Cos(x) - c * Math.Sin(x), c2 = b * Math.Sin(x) + c * Math.Cos(x);
            return new Vector3((float)(a * Math.Cos(y) + c2 * Math.Sin(y)), (float)b2, (float)(c2 * Math.Cos(y) - a * Math.Sin(y)));
        }

        static double Radians(float degrees)
        {
            return degrees * Math.PI / 180;
        }

        static float Degrees(double radians)
        {
            return (float)(radians * 180 / Math.PI);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }
}

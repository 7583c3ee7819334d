// A stand-in for the Unity engine, written from what the game's scripts call: NavMeshAgent,
// which walks in a straight line; there is no navigation mesh.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3 target;
        bool hasTarget;

        public Vector3 destination
        {
            get { return hasTarget ? target : transform.position; }
            set
            {
                target = value;
                hasTarget = true;
            }
        }

        public bool pathPending
        {
            get { return false; }
        }

        public float remainingDistance
        {
            get { return (destination - transform.position).magnitude; }
        }

        /// <summary>
        /// After the Updates of a frame: toward destination by speed times deltaTime, never past
        /// it.
        /// </summary>
        internal void Move()
        {
            if (!enabled || !gameObject.activeInHierarchy || !hasTarget)
            {
                return;
            }
            float step = speed * Time.deltaTime;
            float distance = remainingDistance;
            transform.position = step >= distance ? target : transform.position + (target - transform.position) * (step / distance);
        }
    }
}

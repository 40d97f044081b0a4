// Stand-in for UnityEngine.AI.NavMeshAgent: walks its object straight towards the destination each frame (no mesh: open ground).
using UnityEngine;

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, stoppingDistance;
        public bool isStopped;
        public bool hasPath { get; private set; }
        Vector3 target;

        public Vector3 destination { get { return target; } set { SetDestination(value); } }
        public bool SetDestination(Vector3 p) { target = p; hasPath = true; return true; }
        /// <summary>
        /// Straight-line distance to the target here; Unity's agent measures what is left along its
        /// computed path.
        /// </summary>
        public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, target) : 0f; } }
        public void ResetPath() { hasPath = false; }
        public bool Warp(Vector3 p) { transform.position = p; hasPath = false; return true; }

        internal void Move()
        {
            if (!hasPath || isStopped || !isActiveAndEnabled) return;
            Vector3 to = target - transform.position;
            if (to.magnitude <= stoppingDistance) return;
            if (to.sqrMagnitude > 1e-6f) transform.rotation = Quaternion.LookRotation(new Vector3(to.x, 0, to.z));
            transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
        }
    }
}

using UnityEngine;
using UnityEngine.AI;
namespace battle
{
    /// <summary>
    /// Walks a fighter with its NavMeshAgent. IsMoveToTarget answers true once a walk has reached
    /// its point, and false while walking or after StopMove.
    /// </summary>
    public class HActorMove
    {
        private HBattleActor actor;
        private NavMeshAgent agent;
        private bool moving;
        private bool arrived;
        /// <summary>
        /// World point of the last walk, or of the spot the fighter was put on.
        /// </summary>
        public Vector3 TargetPoint;

        public HActorMove(HBattleActor actor)
        {
            this.actor = actor;
            agent = actor.GetComponent<NavMeshAgent>();
            if (agent == null)
            {
                agent = actor.gameObject.AddComponent<NavMeshAgent>();
            }
        }

        public void MoveToTarget(Vector3 point)
        {
            TargetPoint = point;
            arrived = false;
            if (actor.actorInfo != null)
            {
                agent.speed = actor.actorInfo.Speed;
            }
            // A fighter held by a CantMove buff keeps its place until Hold lets it go.
            agent.isStopped = actor.IsCantMove();
            agent.SetDestination(point);
            moving = true;
            actor.actorAnimator.Move(true);
        }

        public void StopMove()
        {
            moving = false;
            arrived = false;
            agent.isStopped = true;
            actor.actorAnimator.Move(false);
        }

        /// <summary>
        /// Halts or resumes the walk under way without ending it.
        /// </summary>
        public void Hold(bool hold)
        {
            if (moving)
            {
                agent.isStopped = hold;
            }
        }

        public bool IsMoving
        {
            get
            {
                IsMoveToTarget();
                return moving;
            }
        }

        public bool IsMoveToTarget()
        {
            if (moving && agent.remainingDistance <= agent.stoppingDistance)
            {
                moving = false;
                arrived = true;
                actor.actorAnimator.Move(false);
            }
            return arrived;
        }

        /// <summary>
        /// Puts the fighter at once on a point given under its parent (StartPoint).
        /// </summary>
        public void SetPositon(Vector3 localPosition)
        {
            actor.transform.localPosition = localPosition;
            TargetPoint = actor.transform.position;
            agent.Warp(TargetPoint);
            moving = false;
            arrived = false;
        }
    }
}

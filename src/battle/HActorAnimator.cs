using UnityEngine;
namespace battle
{
    /// <summary>
    /// Plays the fighter's model animations through the Animator of its model: the Move flag and
    /// the Attack trigger.
    /// </summary>
    public class HActorAnimator
    {
        private Animator animator;

        public HActorAnimator(GameObject go)
        {
            animator = go.GetComponentInChildren<Animator>();
            if (animator == null)
            {
                animator = go.AddComponent<Animator>();
            }
        }

        public void Move(bool isMove)
        {
            animator.SetBool("Move", isMove);
        }

        public void Attack()
        {
            animator.SetTrigger("Attack");
        }
    }
}

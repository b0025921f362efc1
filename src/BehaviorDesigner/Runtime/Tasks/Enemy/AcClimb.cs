/*
 * Picks a climb animation from which side of world x = 0 the enemy stands on, then succeeds in the
 * same tick.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    [TaskCategory("Enemy")]
    public class AcClimb : Action
    {
        private EnemyModel m_enemyModel;
        private Animator m_animator;

        public override void OnAwake()
        {
            this.m_enemyModel = base.GetComponent<EnemyModel>();
            this.m_animator = m_enemyModel.Animator;
        }

        public override TaskStatus OnUpdate()
        {
            // An x of exactly 0 counts as the climb_left side; only negative x plays climb_right.
            if (m_enemyModel.transform.position.x >= 0.0f)
            {
                m_animator.CrossFade("Base Layer.climb_left", 0.1f);
            }
            else
            {
                m_animator.CrossFade("Base Layer.climb_right", 0.1f);
            }
            return TaskStatus.Success;
        }
    }
}

/*
 * Returns the enemy to idle by blending the base layer to Idle over 0.5 seconds and clearing the
 * DownMask layer, then succeeds.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;


namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    [TaskCategory("Enemy")]
    public class AcPlayIdle : Action
    {
        private EnemyModel m_enemyModel;
        private Animator m_animator;

        public override void OnAwake()
        {
            m_enemyModel = base.GetComponent<EnemyModel>();
            m_animator = m_enemyModel.Animator;
        }

        public override TaskStatus OnUpdate()
        {
            PlayIdle();
            return TaskStatus.Success;
        }

        private void PlayIdle()
        {
            m_animator.CrossFade("Base Layer.Idle", 0.5f);
            // Only DownMask is cleared; DownMask2 keeps whatever it was playing.
            m_animator.CrossFade("DownMask.Empty0", 0.1f);
        }
    }
}

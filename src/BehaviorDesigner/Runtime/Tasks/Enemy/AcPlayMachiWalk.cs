/*
 * Walk variant that plays the Walk clip, clears the DownMask layer and runs the NavMeshAgent at a
 * quarter of Enemy_speed, enabling the agent if needed. It always succeeds.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    [TaskCategory("Enemy")]
    public class AcPlayMachiWalk : Action
    {
        private EnemyModel m_enemyModel;
        private Animator m_animator;
        private NavMeshAgent m_agent;

        public override void OnAwake()
        {
            m_enemyModel = base.GetComponent<EnemyModel>();
            m_animator = m_enemyModel.Animator;
            m_agent = m_enemyModel.NavMeshAgent;
        }

        public override TaskStatus OnUpdate()
        {
            PlayWalk();
            return TaskStatus.Success;
        }

        private void PlayWalk()
        {
            m_animator.CrossFade("Base Layer.Walk", 0.5f);
            m_animator.CrossFade("DownMask.Empty0", 0.1f);
            // An Enemy_speed of 8 gives an agent speed of 2; no destination is set here.
            m_agent.speed = m_enemyModel.Enemy_speed / 4;
            if (!m_agent.enabled)
            {
                m_agent.enabled = true;
            }
        }
    }
}

/*
 * Sends the enemy toward the shared m_nextTarget using its NavMeshAgent. It cross-fades the run
 * clip, optionally clears a second layer named by emptyName, sets the agent speed from
 * Enemy_speed, enables the agent and sets its destination. It succeeds without waiting for
 * arrival.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    [TaskCategory("Enemy")]
    public class AcMove : Action
    {
        private NavMeshAgent m_agent;  
        private EnemyModel m_enemyModel;
        private Animator m_animator;
        private SharedVector3 m_nextTarget;
        public string runName = "Base Layer.Run";
        public string emptyName = "DownMask.Empty0";

        public override void OnAwake()
        {
            this.m_enemyModel = base.GetComponent<EnemyModel>();
            this.m_animator = this.m_enemyModel.Animator;
            this.m_agent = base.GetComponent<NavMeshAgent>();
        }

        public override TaskStatus OnUpdate()
        {
            m_animator.CrossFade(runName, 0.1f);
            
            if (!string.IsNullOrEmpty(emptyName))
            {
                m_animator.CrossFade(emptyName, 0.1f);
            }
            m_agent.speed = m_enemyModel.Enemy_speed;
            m_agent.enabled = true;          
            // m_nextTarget is looked up on every run rather than cached at wake.
            m_nextTarget = base.Owner.GetVariable("m_nextTarget") as SharedVector3;         
            m_agent.SetDestination(m_nextTarget.Value);
            return TaskStatus.Success;
        }
    }
}

/*
 * Overrides the NavMeshAgent speed with the serialized AgentSpeed; a value of 0 leaves the current
 * speed alone, and the task always succeeds.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    [TaskCategory("Enemy")]
    public class AcMoveSpeed : Action
    {
        private NavMeshAgent m_agent;
        [SerializeField]
        private float AgentSpeed;

        public override void OnAwake()
        {
            m_agent = base.GetComponent<NavMeshAgent>();
        }

        public override TaskStatus OnUpdate()
        {
            if (AgentSpeed!=0&&m_agent.speed != AgentSpeed)
            {
                m_agent.speed = AgentSpeed;
            }
            return TaskStatus.Success;
        }
    }
}

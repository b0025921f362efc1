/*
 * Moves the agent by nav agent to the shared "m_nextTarget". OnStart starts the move and sends the
 * PvpStart guide event, but only if the model is loaded and no move is under way. Each update
 * returns Failure and turns toward the target until the agent is within 0.5 of it. On arrival it
 * clears "m_spawn", sends EnemyArrive, stops the agent, snaps it onto the target and returns
 * Success.
 */
using UnityEngine;
using Base;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    [TaskCategory("Enemy/PVP")]
    public class AcPvpRunning : Action
    {
        EnemyModel m_enemyModel;

        SharedVector3 m_nextTarget;
        SharedBool m_spawn;

        /// <summary>
        /// Acts as a move-in-progress flag: it is non-zero from the moment a move starts until
        /// arrival resets it to 0.
        /// </summary>
        float distance = 0;

        public float moveSpeed;

        public override void OnAwake()
        {
            base.OnAwake();

            m_enemyModel = GetComponent<EnemyModel>();
            // 这个寻路的目标

            m_nextTarget = Owner.GetVariable("m_nextTarget") as SharedVector3;

            m_spawn = Owner.GetVariable("m_spawn") as SharedBool;

            distance = 0;
        }

        public override void OnStart()
        {
            if (m_enemyModel.Loaded)
            {
                // When the task restarts before arrival, the stored distance is still set, so the
                // move and the guide event are not sent again.
                if (distance < 0.1f)
                {
                    distance = Vector3.Distance(m_enemyModel.transform.position, m_nextTarget.Value);

                    m_enemyModel.MoveByNavAgent(m_nextTarget.Value, moveSpeed);

                    //GuideEvents
                    vp_GlobalEvent<string, string>.Send("GuideSystemEventName", "PvpStart", m_enemyModel.guideId);
                }
            }
        }

        public override TaskStatus OnUpdate()
        {
            if (DistanceUtility.DistanceIsLess(m_enemyModel.transform.position, m_nextTarget.Value, 0.5f))
            {
                if (m_spawn.Value)
                {
                    m_spawn.Value = false;
                }

                vp_GlobalEvent<string, string>.Send("GuideSystemEventName", "EnemyArrive", m_enemyModel.guideId);

                m_enemyModel.StopNavAgent();
                m_enemyModel.transform.position = m_nextTarget.Value;
                distance = 0;

                return TaskStatus.Success;
            }

            Vector3 direction = (m_nextTarget.Value - m_enemyModel.transform.position);
            m_enemyModel.transform.rotation
                = Quaternion.Lerp(m_enemyModel.transform.rotation,
                    Quaternion.LookRotation(direction),
                    10 * Time.deltaTime);

            // Returns Failure rather than Running while travelling, so the tree leaves and
            // re-enters this task until arrival.
            return TaskStatus.Failure;
        }
    }
}

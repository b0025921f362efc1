/*
 * Plays a hit reaction on the DownMask2 layer and holds the AI for its length by setting m_aiTime
 * to a future time.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    [TaskCategory("Enemy")]
    public class AcPlayHit : Action
    {
        private Animator m_animator;
        private EnemyModel m_enemyModel;

        public override void OnAwake()
        {
            m_enemyModel = base.GetComponent<EnemyModel>();
            m_animator = m_enemyModel.Animator;
        }

        public override TaskStatus OnUpdate()
        {
            PlayHit();
            return TaskStatus.Success;
        }

        private void PlayHit()
        {
            SharedInt hitType = base.Owner.GetVariable("m_hit") as SharedInt;
            // m_hit of 1 or more is a heavy hit with a 1.1 second hold; lower values are light
            // with 0.4 seconds, e.g. at time 10 a heavy hit sets m_aiTime to 11.1.
            if (hitType.Value >= 1)
            {
                m_animator.CrossFade("DownMask2.heavy6", 0.1f);
                base.Owner.SetVariableValue("m_aiTime", Time.time + 1.1f);
            }
            else
            {
                m_animator.CrossFade("DownMask2.light5", 0.1f);
                base.Owner.SetVariableValue("m_aiTime", Time.time + 0.4f);
            }
        }
    }
}

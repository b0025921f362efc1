/*
 * Plays a random summon or taunt gesture and sets m_aiTime to when the AI may act again. Half the
 * time no gesture plays and m_aiTime is set to now. Otherwise, models 14 and 15 first get a 50%
 * chance of the provocation clip, and every other case chooses evenly between two summon gestures.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    [TaskCategory("Enemy")]
    public class AcPlaySummon : Action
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
            PlaySummon();
            return TaskStatus.Success;
        }

        private void PlaySummon()
        {
            int gestureRoll = UnityEngine.Random.Range(0, 100);
            if (gestureRoll < 50)
            {
                int provocationRoll = UnityEngine.Random.Range(0, 100);
                float aiTime;
                // enemy_model is compared as a string, so only the exact values "14" and "15"
                // qualify.
                if (m_enemyModel.enemy_model == "14" || m_enemyModel.enemy_model == "15")
                {
                    if (provocationRoll < 50)
                    {
                        m_animator.CrossFade("DownMask2.provocation", 0.5f);
                        aiTime = 2.6f;
                        base.Owner.SetVariableValue("m_aiTime", Time.time + aiTime);
                        return;
                    }
                }

                // Overall, models 14 and 15 get 25% provocation (2.6 s), 12.5% for each summon
                // gesture (1 s and 1.7 s) and 50% nothing. Other models get 25% for each summon
                // gesture.
                int summonRoll = UnityEngine.Random.Range(0, 100);
                if (summonRoll < 50)
                {
                    m_animator.CrossFade("DownMask2.gesture_summon01", 0.5f);
                    aiTime = 1f;
                    base.Owner.SetVariableValue("m_aiTime", Time.time + aiTime);
                }
                else
                {
                    m_animator.CrossFade("DownMask2.gesture_summon02", 0.5f);
                    aiTime = 1.7f;
                    base.Owner.SetVariableValue("m_aiTime", Time.time + aiTime);
                }
            }
            else
            {
                base.Owner.SetVariableValue("m_aiTime", Time.time);
            }
        }
    }
}

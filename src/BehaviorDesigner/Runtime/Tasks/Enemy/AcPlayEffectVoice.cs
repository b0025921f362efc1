/*
 * Starts or stops a named sound effect for the enemy according to m_IsPlay, always succeeding in
 * the same tick. Playing uses the enemy's audio source with m_DelayTime as the delay; stopping
 * needs only the voice name.
 */
using BehaviorDesigner.Runtime;
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    [TaskCategory("Enemy")]
    public class AcPlayEffectVoice : Action
    { 
        private EnemyModel m_enemyModel;
        private TaskStatus ret;
        [SerializeField]
        private SharedString m_voiceName;
        [SerializeField]
        private SharedInt m_playTimes;
        [SerializeField]
        private SharedBool m_IsPlay;
        [SerializeField]
        private SharedFloat m_DelayTime;

        public override void OnAwake()
        {
            this.m_enemyModel = base.transform.GetComponent<EnemyModel>();
        }

        public override TaskStatus OnUpdate()
        {
            if (m_IsPlay.Value)
            {
                // A count above 1 plays the voice that many times.
                if (m_playTimes.Value > 1)
                {
                    AudioMusicManager.PlayEffectByIDSpecityTimes(m_enemyModel.Audio, m_voiceName.Value, m_playTimes.Value, m_DelayTime.Value);
                }
                else
                {
                    // A count of 1, 0 or less plays the voice once.
                    AudioMusicManager.PlayEffectByID(m_voiceName.Value, m_enemyModel.Audio, m_DelayTime.Value, false, false);
                }
            }
            else
            {
                // Stopping goes by id alone and is not tied to this enemy's audio source.
                AudioMusicManager.StopEffectByID(m_voiceName.Value);
            }
            return TaskStatus.Success;
        }
    }
}

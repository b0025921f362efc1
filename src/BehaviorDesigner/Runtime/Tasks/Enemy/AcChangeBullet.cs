/*
 * Starts a reload by playing the weapon's reload sound on the enemy's audio source and
 * cross-fading the reload clip for the current posture. It succeeds at once and does not change
 * m_currentBulletCount.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    [TaskCategory("Enemy")]
    public class AcChangeBullet : Action
    {
        private Animator m_animator;
        private EnemyModel m_enemyModel;
        private SharedInt m_stand;

        public override void OnAwake()
        {
            m_enemyModel = base.GetComponent<EnemyModel>();
            m_animator = m_enemyModel.Animator;
            m_stand = base.Owner.GetVariable("m_stand") as SharedInt;
        }

        public override TaskStatus OnUpdate()
        {
            AudioMusicManager.Play3DEffectByID(m_enemyModel.WeaponData.sound_reload,m_enemyModel.audio,false);
            // m_stand 0 means standing, as written by AcPlayAim; any other value picks the
            // crouching reload clip.
            if (m_stand.Value == 0)
            {
                m_animator.CrossFade("DownMask2.StandReload", 0.5f);
            }
            else
            {
                m_animator.CrossFade("DownMask2.CrouchReload", 0.5f);
            }
            return TaskStatus.Success;
        }
    }
}

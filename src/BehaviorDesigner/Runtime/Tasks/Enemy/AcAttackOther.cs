/*
 * Fires one shot for the enemy. It shows the muzzle effect indexed by the rounds already spent
 * from the magazine, triggers EnemyModel.Attack, then lowers the tree's shared
 * m_currentBulletCount by one. It always succeeds.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    [TaskCategory("Enemy")]
    public class AcAttackOther : Action
    {
        private SharedInt m_currentBulletCount;
        private EnemyModel m_enemyModel;

        public override void OnAwake()
        {
            m_enemyModel = base.GetComponent<EnemyModel>();
            m_currentBulletCount = base.Owner.GetVariable("m_currentBulletCount") as SharedInt;

        }

        public override TaskStatus OnUpdate()
        {
            DoAttack();
            return TaskStatus.Success;
        }

        private void DoAttack()
        {
            // With a magazine of 30 and 30 rounds left the effect index is 0; with 29 left it is
            // 1.
            m_enemyModel.Shooter.ShowEffect(((int)m_enemyModel.WeaponData.Weapon_magazine_size) - m_currentBulletCount.Value);
            m_enemyModel.Attack();
            
            base.Owner.SetVariableValue("m_currentBulletCount", m_currentBulletCount.Value);
            m_currentBulletCount.Value = m_currentBulletCount.Value - 1;
        }
    }
}

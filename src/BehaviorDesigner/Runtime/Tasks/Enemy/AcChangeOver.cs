/*
 * Ends a reload by writing the weapon's magazine size, cast to int, into the tree's
 * m_currentBulletCount, which AcAttackOther counts down. It always succeeds.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    [TaskCategory("Enemy")]
    public class AcChangeOver : Action
    {
        private EnemyModel m_enemyModel;

        public override void OnAwake()
        {
            m_enemyModel = base.GetComponent<EnemyModel>();
        }

        public override TaskStatus OnUpdate()
        {
            base.Owner.SetVariableValue("m_currentBulletCount", (int)m_enemyModel.WeaponData.Weapon_magazine_size);
            return TaskStatus.Success;
        }
    }
}

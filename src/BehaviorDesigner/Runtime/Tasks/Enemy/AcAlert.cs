/*
 * Asks the enemy's EnemyModel to play its alert and reports Success in the same tick.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    [TaskCategory("Enemy")]
    public class AcAlert : Action
    {
        private EnemyModel m_enemyModel;

        public override void OnAwake()
        {
            m_enemyModel = base.GetComponent<EnemyModel>();
        }

        public override TaskStatus OnUpdate()
        {
            TaskStatus ret = TaskStatus.Success;
            m_enemyModel.PlayAlert();
            return ret;
        }
    }
}

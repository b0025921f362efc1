/*
 * Schedules the GAMESUCESS_MODE global event, carrying this enemy, one second after the task runs.
 * It succeeds at once without waiting for the timer.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    [TaskCategory("Enemy")]
    public class AcGameSucess : Action
    {
        private EnemyModel m_enemyModel;

        public override TaskStatus OnUpdate()
        {
            m_enemyModel = base.GetComponent<EnemyModel>();
            TimerUtil.In(1.0f, new TimerUtil.Callback(this.GameSucess));
            return TaskStatus.Success;
        }

        private void GameSucess()
        {
            vp_GlobalEvent<EnemyModel>.Send(EventName.GAMESUCESS_MODE, m_enemyModel);
        }
    }
}

/*
 * Removes the enemy through EnemyModel.RemoveSelf, looked up on each run, and reports Success.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    [TaskCategory("Enemy")]
    public class AcDestroy : Action
    {
        public override TaskStatus OnUpdate()
        {
            TaskStatus ret = TaskStatus.Success;
            base.GetComponent<EnemyModel>().RemoveSelf();
            return ret;
        }
    }
}

/*
 * Turns the model to face away from its current cover. It takes the cover for the shared
 * "m_currentCoverIndex" from the enemy list for the Enemy team, or from the self list for any
 * other team. It then sets the model's yaw to that cover's yaw plus 180, keeping the x and z
 * angles.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    /// <summary>
    /// set right dir
    /// </summary>
    [TaskCategory("Enemy/PVP")]
    public class AcPvpRightDir : Action
    {
        EnemyModel m_enemyModel;

        public override void OnAwake()
        {
            m_enemyModel = this.GetComponent<EnemyModel>();
        }

        public override TaskStatus OnUpdate()
        {
            SharedInt currentCoverIndex = Owner.GetVariable("m_currentCoverIndex") as SharedInt;
            CoversManager.CoverPointEntry _entry;
            if (m_enemyModel.PvpRoleData.m_team == EnemyModel.E_PVP_TEAM.Enemy)
            {
                _entry = CoversManager.Instance.GetEnemyCover(currentCoverIndex.Value);
            }
            else
            {
                _entry = CoversManager.Instance.GetSelfCover(currentCoverIndex.Value);
            }

            float yAngle;
            // Example: a cover yaw of 30 gives 210, and a yaw of 270 gives 450, which Unity treats
            // as the same angle as 90.
            yAngle = _entry.targetTransform.localEulerAngles.y + 180f;

            m_enemyModel.transform.localEulerAngles = new Vector3(m_enemyModel.transform.localEulerAngles.x,
                yAngle, m_enemyModel.transform.localEulerAngles.z);

            return TaskStatus.Success;
        }
    }
}

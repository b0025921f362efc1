/*
 * Moves the agent to a neighbouring cover when the task starts. It saves the old cover index,
 * steps to an adjacent one, and frees its sub-position at the old cover before claiming one at the
 * new cover. It then pushes the claimed point 0.7 forward of the cover and stores it in
 * PvpRoleData.m_nextPos, the global "m_allNextTarget" list, the shared "m_nextTarget" and
 * NextTarget. OnUpdate only succeeds.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    /// <summary>
    /// 抢一个新的目标
    /// </summary>
    [TaskCategory("Enemy/PVP")]
    public class AcSetPvpNextTarget : Action
    {
        SharedVec3List m_allTarget;

        SharedVec3List m_allNextTarget;

        SharedVector3 m_nextTarget;
        SharedInt m_currentCoverIndex;

        EnemyModel m_enemyModel;

        int m_preIndex;

        /// <summary>
        /// How far in front of the cover's target transform the stand point is placed.
        /// </summary>
        float m_back_distance = 0.7f;

        public override void OnAwake()
        {
            m_enemyModel = this.GetComponent<EnemyModel>();
            m_allNextTarget = BehaviorDesigner.Runtime.GlobalVariables.Instance.GetVariable("m_allNextTarget") as SharedVec3List;
            m_allTarget = Owner.GetVariable("m_allTarget") as SharedVec3List;
            m_nextTarget = Owner.GetVariable("m_nextTarget") as SharedVector3;
            m_currentCoverIndex = Owner.GetVariable("m_currentCoverIndex") as SharedInt;
        }

        public override void OnStart()
        {
            GetNextTarget();
        }

        public override TaskStatus OnUpdate()
        {
            return TaskStatus.Success;
        }

        void GetNextTarget()
        {
            m_preIndex = m_currentCoverIndex.Value;

            GetOtherTarget();

            // Uses the index saved before GetOtherTarget changed it, so the old cover's slot is
            // the one freed.
            CoversManager.Instance.ReleaseCoverSubPos(m_preIndex, m_enemyModel.PvpRoleData.m_team, m_enemyModel.ID);

            Vector3 v3 = CoversManager.Instance.UseCoverSubPos(m_currentCoverIndex.Value, m_enemyModel.PvpRoleData.m_team, m_enemyModel.ID);

            CoversManager.CoverPointEntry _entry;
            if (m_enemyModel.PvpRoleData.m_team == EnemyModel.E_PVP_TEAM.Enemy)
            {
                _entry = CoversManager.Instance.GetEnemyCover(m_currentCoverIndex.Value);
            }
            else
            {
                _entry = CoversManager.Instance.GetSelfCover(m_currentCoverIndex.Value);
            }

            // rotation times Vector3.back is the cover's backward direction, so subtracting it
            // moves the point forward; with no rotation, (5,0,5) becomes (5,0,5.7).
            v3 = v3 - _entry.targetTransform.rotation * Vector3.back * m_back_distance;

            m_enemyModel.PvpRoleData.m_nextPos = v3;

            // m_nextTarget still holds the previous point here, so the agent's old entry in the
            // global list is swapped for the new one.
            m_allNextTarget.Value.Remove(m_nextTarget.Value);
            m_allNextTarget.Value.Add(v3);

            Owner.SetVariableValue("m_nextTarget", v3);
            m_enemyModel.NextTarget = v3;
        }

        void GetOtherTarget()
        {
            int count = CoversManager.Instance.GetCoverCount(m_enemyModel.PvpRoleData.m_team);
            if (m_currentCoverIndex.Value == 0)		//第一个不为空，直接放到第二个
            {
                m_currentCoverIndex.Value += 1;
            }
            else if (m_currentCoverIndex.Value == count - 1)	//最后一个不为空，直接放到倒数第二个
            {
                m_currentCoverIndex.Value -= 1;
            }
            else		//随机到当前数字的前一个或者后一个
            {
                // Range(0,100) gives an integer, so values 0 to 49 (half of them) step down and
                // the rest step up; for example, with five covers, index 2 becomes 1 or 3.
                m_currentCoverIndex.Value = UnityEngine.Random.Range(0, 100) < 50 ? m_currentCoverIndex.Value - 1 : m_currentCoverIndex.Value + 1;
            }
        }
    }
}

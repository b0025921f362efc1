/*
 * Chooses the enemy's next waypoint from the tree's m_allTarget list. It avoids points already
 * claimed in the global m_allNextTarget list, which all enemies share. The chosen point replaces
 * this enemy's old claim in the global list and is written to m_nextTarget and
 * EnemyModel.NextTarget.
 */
using BehaviorDesigner.Runtime;
using System.Collections.Generic;
using UnityEngine;


namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    [TaskCategory("Enemy")]
    public class AcMoveToNext : Action
    {
        private SharedVec3List m_allTarget;
        private SharedVec3List m_allNextTarget;
        private SharedVector3 m_nextTarget;
        private EnemyModel m_enemyModel;

        public override void OnAwake()
        {
            m_enemyModel = base.GetComponent<EnemyModel>();
            m_allNextTarget = GlobalVariables.Instance.GetVariable("m_allNextTarget") as SharedVec3List;
            m_allTarget = base.Owner.GetVariable("m_allTarget") as SharedVec3List;
            m_nextTarget = base.Owner.GetVariable("m_nextTarget") as SharedVector3;
        }

        public override TaskStatus OnUpdate()
        {
            GetNextTarget();
            return TaskStatus.Success;
        }

        private void GetNextTarget()
        {
            List<Vector3> candidates = GetOtherTarget();
            Vector3 pos;

            if (candidates.Count > 0)
            {
                pos = Utility.RandomObject<Vector3>(candidates);
            }
            else
            {
                // Falls back to any waypoint, claimed or not, when no unclaimed candidate remains.
                pos = Utility.RandomObject<Vector3>(m_allTarget.Value);
            }

            m_allNextTarget.Value.Remove(m_nextTarget.Value);
            m_allNextTarget.Value.Add(pos);
            base.Owner.SetVariableValue("m_nextTarget", pos);

            m_enemyModel.NextTarget = pos;
        }

        private List<Vector3> GetOtherTarget()
        {
            List<Vector3> candidates = new List<Vector3>();
            int index = m_allTarget.Value.IndexOf(m_nextTarget.Value);
            // Candidates start three points past the current one but never later than the last
            // five. With 10 points and index 4, start is min(7, 5) = 5, giving indices 5 to 9. An
            // index of -1 gives start 2, and lists of 5 or fewer points start at 0.
            int start = Mathf.Min(index + 3, m_allTarget.Value.Count - 5);
            start = Mathf.Max(0, start);

            for (int i = start; i < m_allTarget.Value.Count; i++)
            {
                candidates.Add(m_allTarget.Value[i]);
            }

            for (int i = 0; i < m_allNextTarget.Value.Count; i++)
            {
                candidates.Remove(m_allNextTarget.Value[i]);
            }
            return candidates;
        }
    }
}

/*
 * Heals wounded enemies around this one. Each EnemyModel found at wake that lies within m_radius
 * is sent a random heal amount through the ADDENEMYHP target event. The task succeeds only if at
 * least one heal was sent. The list is captured once in OnAwake, so enemies spawned later are
 * never considered, and the healer can be among the ones it heals.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    [TaskCategory("Enemy")]
    public class AcCureEnemys : Action
    {
        private EnemyModel m_enemyModel;
        [SerializeField]
        private float m_radius = 100.0f;
        private bool m_cureOther;
        private EnemyModel[] enemyModels;

        public override void OnAwake()
        {
            m_enemyModel = base.GetComponent<EnemyModel>();
            enemyModels = Object.FindObjectsOfType<EnemyModel>();
        }

        public override TaskStatus OnUpdate()
        {
            TaskStatus ret;
            bool hasCure = DoCure();
            if (!hasCure)
            {
                ret = TaskStatus.Failure;
            }
            else
            {
                ret = TaskStatus.Success;
            }
            return ret;
        }

        private bool AddHp(EnemyModel e)
        {
            bool result = false;
            // Dead enemies (hp 0 or below) and enemies whose current hp is not below their maximum
            // are skipped and do not count as healed.
            if (e.Enemy_CurrentHp > 0 && e.Enemy_CurrentHp / e.enemy_HP < 1.0f)
            {
                result = true;
                // The amount is drawn between the healer's item damage bounds; bounds 20 and 50
                // give a heal from 20 to 50.
                float damage = Random.Range((float)m_enemyModel.ItemData.Item_damage_lower, (float)m_enemyModel.ItemData.Item_damage_upper);
                vp_TargetEvent<float>.Send(e.gameObject, EventName.ADDENEMYHP, damage, vp_TargetEventOptions.DontRequireReceiver);
            }
            return result;
        }

        private bool DoCure()
        {
            bool addOk = false;
            for (int i = 0; i < enemyModels.Length; i++)
            {
                // Enemies destroyed since wake stay in the list and are skipped.
                if (enemyModels[i] != null && Vector3.Distance(transform.position, enemyModels[i].transform.position) <= m_radius)
                {
                    // Every enemy in range is tried; the task succeeds when any of them was healed.
                    addOk |= AddHp(enemyModels[i]);
                }
            }
            return addOk;
        }
    }
}

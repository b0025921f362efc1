/*
 * Melee attack for zombie-type enemies. OnUpdate picks a delay from the enemy type and attack
 * direction, schedules Attack through TimerUtil, and succeeds at once. When the timer fires,
 * Attack checks the enemy again and sweeps one player target within a reach made from the enemy's
 * attack distance and the current cover's distance. It raises SHOW_ZOMBIE_ATTACK only when
 * something was hit.
 */
using System;
using UnityEngine;
using BehaviorDesigner.Runtime;


namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    [TaskCategory("Enemy")]
    public class AcHandAttack : Action
    {
        private EnemyModel m_enemyModel;
        private SharedDicVec3 m_dicVec3;
        private SharedVector3 m_nextTarget;
        private SharedInt m_dir;
        private SharedInt m_aiState;


        public override void OnAwake()
        {
            m_enemyModel = base.GetComponent<EnemyModel>();
            m_dicVec3 = base.Owner.GetVariable("m_allBlindageDic") as SharedDicVec3;
            m_nextTarget = base.Owner.GetVariable("m_nextTarget") as SharedVector3;
            m_dir = base.Owner.GetVariable("m_attactId") as SharedInt;
            m_aiState = base.Owner.GetVariable("m_aiState") as SharedInt;
        }

        public override TaskStatus OnUpdate()
        {
            TaskStatus ret = TaskStatus.Success;

            // Types other than ZOMBIE_NF1 and ZOMBIE_NM1 keep this 1 second default.
            float delay = 1f;
            if (m_enemyModel.enemy_type == (int)EnemyModel.E_ENEMY_TYPE.ZOMBIE_NF1)
            {
                if (m_dir.Value == 1)
                {
                    delay = 0.8f;
                }
                else
                {
                    delay = 0.9f;
                }
            }
            else if (m_enemyModel.enemy_type == (int)EnemyModel.E_ENEMY_TYPE.ZOMBIE_NM1)
            {
                if (m_dir.Value == 1)
                {
                    delay = 0.6f;
                }
                else
                {
                    delay = 0.6f;
                }
            }

            TimerUtil.In(delay, Attack);
            return ret;
        }

        private void Attack()
        {
            // Rechecked when the timer fires, since the enemy may be unloaded or have left AI
            // state 2 during the delay.
            if (!m_enemyModel.Loaded || m_aiState.Value != 2)
            {
                return;
            }

            // Expects m_nextTarget to be a key of the shared m_allBlindageDic.
            Blindage blindage = m_dicVec3.Value[m_nextTarget.Value];
            float otherDis = 1 + CoversManager.Instance.GetCurrentDis(blindage.blindage);
            // An atk_distance of -1 means a fixed reach of 4 with no cover term; otherwise
            // atk_distance 2 and cover distance 0.5 give 2 + 1 + 0.5 = 3.5.
            float atk_distance = m_enemyModel.atk_distance == -1 ? 4 : m_enemyModel.atk_distance + otherDis;

            DamageInfo.DamageType damageType = DamageInfo.DamageType.EnemyHand;
            LayerMask mask = Layers.Mask.Players;

            DamageInfo damage = new DamageInfo(m_enemyModel, damageType, transform, 0);
            BattleUtil.AttackOneScope(damage, 1, mask, atk_distance);

            if (damage.Hit != null)
            {
                vp_GlobalEvent<EnemyModel, int>.Send(EventName.SHOW_ZOMBIE_ATTACK, m_enemyModel, m_dir.Value);
            }
        }
    }
}

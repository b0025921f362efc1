/*
 * Sets up an agent's PVP state and chooses its first cover. OnStart clears the shared target
 * collections, sets the cover index to -1 and resets the blackboard. That reset covers AI state,
 * ammo, grenade and RPG counts, timers and flags, with "m_spawn" true. OnUpdate returns Failure
 * until the model is loaded. Then it builds the cover-point dictionary, picks a cover and a
 * sub-position, publishes that point and enables the Animator.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    /// <summary>
    /// 获得所有的掩体目标
    /// </summary>
    [TaskCategory("Enemy/PVP")]
    public class AcSetPvpTarget : Action
    {
        /// <summary>
        /// The number of points per cover that are added to the dictionary; with 1, only point 0 is
        /// added for each cover.
        /// </summary>
        int m_blindCount = 1;

        SharedDicVec3 m_dicVec3;
        SharedVec3List m_allTarget;

        SharedVec3List m_allNextTarget;

        SharedInt m_currentCoverIndex;

        SharedBool m_spawn;

        object m_grenadeItem;
        object m_rpgItem;

        EnemyModel m_enemyModel;

        List<Vector3> newSel;

        /// <summary>
        /// How far in front of each cover's target transform the stand points are placed.
        /// </summary>
        float m_back_distance = 0.7f;

        public override void OnAwake()
        {
            m_enemyModel = this.GetComponent<EnemyModel>();
        }

        public override void OnStart()
        {
            m_allNextTarget = BehaviorDesigner.Runtime.GlobalVariables.Instance.GetVariable("m_allNextTarget") as SharedVec3List;
            m_allTarget = Owner.GetVariable("m_allTarget") as SharedVec3List;
            m_allTarget.Value.Clear();

            m_dicVec3 = Owner.GetVariable("m_allTargetDic") as SharedDicVec3;
            // Cleared so that points from an earlier start are not carried into the dictionary
            // GetAllTarget fills.
            m_dicVec3.Value.Clear();

            m_currentCoverIndex = Owner.GetVariable("m_currentCoverIndex") as SharedInt;
            // -1 makes GetOtherTarget pick a random empty cover instead of stepping to a
            // neighbour.
            m_currentCoverIndex.Value = -1;

            Owner.SetVariableValue("m_aiState", 0);
            // The magazine size is cast to int. Both the current and the total count start at one
            // magazine.
            Owner.SetVariableValue("m_currentBulletCount", (int)m_enemyModel.WeaponData.Weapon_magazine_size);
            Owner.SetVariableValue("m_totalBulletCount", (int)m_enemyModel.WeaponData.Weapon_magazine_size);

            // Grenade and RPG counts are copied from PvpRoleData, which AcPvpThrowGrenade later
            // lowers along with the blackboard count.
            Owner.SetVariableValue("m_grenadeCount", m_enemyModel.PvpRoleData.m_grenadeCount);
            Owner.SetVariableValue("m_rpgCount", m_enemyModel.PvpRoleData.m_rpgCount);
            Owner.SetVariableValue("m_aiTime", 0f);
            Owner.SetVariableValue("m_cdTime", 0f);
            Owner.SetVariableValue("m_aniTime", 0f);
            // AcPvpRunning clears this flag when the agent reaches its target.
            Owner.SetVariableValue("m_spawn", true);
            Owner.SetVariableValue("m_rpging", false);
            Owner.SetVariableValue("m_grenadeing", false);
            Owner.SetVariableValue("m_running", false);
            // AcPvpChangeRPG reads this flag to decide whether to destroy the RPG.
            Owner.SetVariableValue("m_reviving", false);
            Owner.SetVariableValue("m_dead", false);
        }

        public override TaskStatus OnUpdate()
        {
            if (m_enemyModel.Loaded)
            {
                GetAllTarget();
                GetNextTarget();

                // The Animator is switched on only after the first target is set.
                m_enemyModel.Animator.enabled = true;

                return TaskStatus.Success;
            }
            else
            {
                return TaskStatus.Failure;
            }
        }

        void GetAllTarget()
        {
            // Fills the dictionary only while the shared target list is empty.
            if (m_allTarget.Value.Count == 0)
            {
                string[] attackPos = m_enemyModel.attack_pos;
                for (int index = 0; index < attackPos.Length; index++)
                {
                    if (index > 0)
                    {
                        // Stores the center of cover index-1 as "m_lastTarget" when index is the
                        // second-to-last; with five positions that happens at index 3, storing
                        // cover 2. With fewer than three positions, the index > 0 guard means
                        // nothing is stored.
                        if (index == attackPos.Length - 2)
                        {
                            Vector3 lastTarget = CoversManager.Instance.GetCoverCenterPointByIndex(index - 1, m_enemyModel.PvpRoleData.m_team);

                            Owner.SetVariableValue("m_lastTarget", lastTarget);
                        }
                    }

                    // Builds the name as "barrierAI_" followed by this attack position's entry.
                    string blindName = StringUtility.SafeFormat("{0}{1}", "barrierAI_", attackPos[index]);

                    // 每个掩体站位上有多个点
                    CoversManager.CoverPointEntry _entry;
                    if (m_enemyModel.PvpRoleData.m_team == EnemyModel.E_PVP_TEAM.Enemy)
                    {
                        _entry = CoversManager.Instance.GetEnemyCover(index);
                    }
                    else
                    {
                        _entry = CoversManager.Instance.GetSelfCover(index);
                    }

                    for (int m = 0; m < m_blindCount; m++)
                    {
                        // The cover's center moved m_back_distance forward along its target
                        // transform's facing.
                        Vector3 v3 = _entry.centerPoint.pos - _entry.targetTransform.rotation * Vector3.back * m_back_distance;


                        Blindage blind;
                        blind.name = blindName;
                        blind.layer = _entry.targetTransform.gameObject.layer;
                        blind.point = m;
                        blind.blindage = index;

                        // The key is the stand position; the value records the cover name, layer,
                        // point number and cover index.
                        m_dicVec3.Value.Add(v3, blind);
                    }
                }
            }
        }

        void GetNextTarget()
        {
            GetOtherTarget();

            //减少碰撞抢掩体,这个掩体替代的点位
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

            // The same forward offset that GetAllTarget applies to cover centers.
            v3 = v3 - _entry.targetTransform.rotation * Vector3.back * m_back_distance;

            m_enemyModel.PvpRoleData.m_nextPos = v3;

            Owner.SetVariableValue("m_nextTarget", v3);
            // Removing first means that picking the same point again does not add a second copy to
            // the global list.
            m_allNextTarget.Value.Remove(v3);
            m_allNextTarget.Value.Add(v3);
            m_enemyModel.NextTarget = v3;
        }

        void GetOtherTarget()
        {
            // The first pick after OnStart always goes to a random empty cover.
            if (m_currentCoverIndex.Value == -1)
            {
                m_currentCoverIndex.Value = CoversManager.Instance.GetRandomEmptyCoverIndex(m_enemyModel.PvpRoleData.m_team);
            }
            else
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
                    System.Random random = new System.Random();
                    // Next(0,2) returns 0 or 1, so the index moves up or down with equal odds.
                    int coin = random.Next(0, 2);
                    if (coin == 0)
                    {
                        m_currentCoverIndex.Value += 1;
                    }
                    else
                    {
                        m_currentCoverIndex.Value -= 1;
                    }
                }
            }
        }
    }
}

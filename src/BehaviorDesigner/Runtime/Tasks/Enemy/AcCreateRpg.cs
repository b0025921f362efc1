/*
 * Prepares the enemy's RPGGun for a shot by choosing a launch transform for initRPG based on
 * enemy_type. Most types launch from the Rhand transform. Helicopters use a side weapon bone, and
 * cowboys use a child named m_hangName, found once at wake by a depth-first search. Cowboy and
 * tank types also read the projectile fly speed from the current skill's m_param value, and PVP
 * robots use the second pvp_items entry as item data. Types not listed leave the gun untouched,
 * and the task always reports Success.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    [TaskCategory("Enemy")]
    public class AcCreateRpg : Action
    {
        private EnemyModel m_enemyModel;
        private RPGGun m_RPGGun;
        [SerializeField]
        private string m_param = "param_5";
        private Transform m_RightHand;
        [SerializeField]
        private string m_hangName = "rocketfirepoint";
        private Transform m_CowBoyRHand;

        /// <summary>
        /// 16 怪物bug , 不适用 左右交替创建，需要一直创建
        /// </summary>
        [SerializeField]
        private bool m_bLeftFlag = true;

        public override void OnAwake()
        {
            m_enemyModel = base.GetComponent<EnemyModel>();
            m_CowBoyRHand = GetHangPoint(m_enemyModel.transform);
        }

        public override TaskStatus OnUpdate()
        {
            TaskStatus ret = TaskStatus.Success;
            if (m_enemyModel.enemy_type == (int)EnemyModel.E_ENEMY_TYPE.BUST)
            {
                m_RightHand = m_enemyModel.Rhand.transform;
                m_RPGGun = m_enemyModel.RpgGun;
                m_RPGGun.initRPG(m_RightHand.gameObject, DamageInfo.DamageType.EnemyExplosion, m_enemyModel.ItemData, m_enemyModel);
            }
            else if (m_enemyModel.enemy_type == (int)EnemyModel.E_ENEMY_TYPE.UAV)
            {
                m_RightHand = m_enemyModel.Rhand.transform;
                m_RPGGun = m_enemyModel.RpgGun;
                m_RPGGun.initRPG(m_RightHand.gameObject, DamageInfo.DamageType.EnemyExplosion, m_enemyModel.ItemData, m_enemyModel);
            }
            else if (m_enemyModel.enemy_type == (int)EnemyModel.E_ENEMY_TYPE.HELICOPTER)
            {
                // Only the serialized m_bLeftFlag picks the bone; nothing in this task flips it
                // between shots.
                string hangPath = m_bLeftFlag ? "helicopter/zhongxin/Bone001/weapon_left" : "helicopter/zhongxin/Bone001/weapon_right";
                m_RightHand = m_enemyModel.transform.FindChild(hangPath);
                m_RPGGun = m_enemyModel.RpgGun;
                m_RPGGun.initRPG(m_RightHand.gameObject, DamageInfo.DamageType.EnemyExplosion, m_enemyModel.ItemData, m_enemyModel);
                m_RPGGun.ResetRPGGunPos();
            }
            else if (m_enemyModel.enemy_type == (int)EnemyModel.E_ENEMY_TYPE.COWBOY)//牛仔
            {
                // The skill id comes from the tree variable m_curSkillId, so a skill must already
                // be selected when this branch runs.
                SharedString curSkillId = base.Owner.GetVariable("m_curSkillId") as SharedString;
                float flyspeed = m_enemyModel.GetSkillFloatValue(curSkillId.Value, m_param);

                m_RPGGun = m_enemyModel.RpgGun;
                m_RPGGun.initRPG(m_CowBoyRHand.gameObject, DamageInfo.DamageType.EnemyExplosion, m_enemyModel.ItemData, m_enemyModel);
                m_RPGGun.ResetRPGGunPos();
                m_RPGGun.ResetProjectPos();
                m_RPGGun.SetflySpeed(flyspeed);
            }
            else if (m_enemyModel.enemy_type == (int)EnemyModel.E_ENEMY_TYPE.TANK)
            {
                m_RightHand = m_enemyModel.Rhand.transform;
                SharedString curSkillId = base.Owner.GetVariable("m_curSkillId") as SharedString;
                float flyspeed = m_enemyModel.GetSkillFloatValue(curSkillId.Value, m_param);

                m_RPGGun = m_enemyModel.RpgGun;
                m_RPGGun.initRPG(m_RightHand.gameObject, DamageInfo.DamageType.EnemyExplosion, m_enemyModel.ItemData, m_enemyModel);
                m_RPGGun.ResetRPGGunPos();
                m_RPGGun.ResetProjectPos();
                m_RPGGun.SetflySpeed(flyspeed);
            }
            else if (m_enemyModel.enemy_type == (int)EnemyModel.E_ENEMY_TYPE.FORT)
            {
                m_RightHand = m_enemyModel.Rhand.transform;
                m_RPGGun = m_enemyModel.RpgGun;
                m_RPGGun.initRPG(m_RightHand.gameObject, DamageInfo.DamageType.EnemyExplosion, m_enemyModel.ItemData, m_enemyModel);
                m_RPGGun.ResetRPGGunPos();
            }
            else if (m_enemyModel.enemy_type == (int)EnemyModel.E_ENEMY_TYPE.PVP_ROBOT)
            {
                m_RightHand = m_enemyModel.Rhand.transform;
                m_RPGGun = m_enemyModel.RpgGun;
                // Indexing pvp_items[1] needs at least two entries in that list.
                m_RPGGun.initRPG(m_RightHand.gameObject, DamageInfo.DamageType.EnemyExplosion, m_enemyModel.pvp_items[1], m_enemyModel);
            }
            return ret;
        }

        /// <summary>
        /// Depth-first pre-order search: each child's name is compared exactly, case-sensitively,
        /// before its own subtree is searched, so the first match in hierarchy order wins. The root
        /// itself is never tested, and null means no match anywhere below it.
        /// </summary>
        private Transform GetHangPoint(Transform root)
        {
            int childCount = root.childCount;
            for (int i = 0; i < childCount; i++)
            {
                Transform child = root.GetChild(i);
                if (string.Equals(m_hangName, child.name))
                {
                    return child;
                }
                Transform found = GetHangPoint(child);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}

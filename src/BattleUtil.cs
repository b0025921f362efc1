/*
 * Resolves where an attack lands and what numbers it carries. Three static methods cast a ray, a
 * sphere or an overlap from DamageInfo.AttackItem. Each stores the collider, point and normal in
 * DamageInfo.Hit and sends DAMAGE, plus DEBUFF_CREATE for area hits, to the root object that
 * ColliderCache returns. GetAttackStu is reached through the singleton Instance and picks a
 * per-type method that fills an AttackStu with base attack, weight, crit flag and crit multiplier.
 * The bullet paths read DamageInfo.Hit.hit, so a hit must already be stored before they run, and
 * they roll crits with UnityEngine.Random, so two calls can differ.
 */
using UnityEngine;
using System.Collections.Generic;
using Vectrosity;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// 攻击工具类
/// </summary>
internal class BattleUtil
{
    /// <summary>
    /// Output record filled by GetAttackStu. Every per-type method writes all four fields, so a
    /// reused instance carries nothing over from an earlier call.
    /// </summary>
    public class AttackStu
    {
        public float attack;//攻击力
        public float attackWeight;//攻击权重
        /// <summary>
        /// The methods below set 0 for no crit, 1 for a rolled crit or any BuffDamage, 2 for a head
        /// or weak-spot hit on the player path, and 3 for every type SimpleAttack handles.
        /// </summary>
        public int Iscrit;//是否暴击
        public float critDamage;//暴击倍率
    }
    /// <summary>
    /// Built when the class is first used. Only GetAttackStu and its helpers need an instance; the
    /// casting methods are static.
    /// </summary>
    static private BattleUtil m_instance = new BattleUtil();
    internal static BattleUtil Instance { get { return BattleUtil.m_instance; } }
    /// <summary>
    /// 单点射击
    /// </summary>
    /// <param name="damage"></param>
    /// <param name="range"></param>
    /// <param name="mask"></param>
    /// <returns></returns>
    public static GameObject AttackOnePoint(DamageInfo damage, float range, int mask)
    {
        // Casts one ray from the attack item along its forward axis, up to range, against the
        // layers in mask. Returns the damage root of the first collider hit. Returns null when
        // nothing is hit, or when the collider has no root; in that second case damage.Hit is
        // still filled but no DAMAGE event goes out.
        Transform attackItem = damage.AttackItem;
        Ray _ray = new Ray(attackItem.position, attackItem.forward);
        RaycastHit hit;
        if (Physics.Raycast(_ray, out hit, range, mask))
        {
            GameObject attackObj = ColliderCache.Instance.GetRootDamages(hit.collider.gameObject);
            //保存射击的hit位置
            damage.Hit = new Hit();
            damage.Hit.hit = hit.collider;
            damage.Hit.hit_pos = hit.point;
            damage.Hit.hit_normal = hit.normal;
            if (attackObj)
            {
                // DontRequireReceiver lets the send pass without error when the target has no
                // DAMAGE listener.
                vp_TargetEvent<DamageInfo>.Send(attackObj, EventName.DAMAGE, damage, vp_TargetEventOptions.DontRequireReceiver);
                return attackObj;
            }
        }
        return null;
    }
    /// <summary>
    /// 范围攻击
    /// </summary>
    /// <param name="damage"></param>
    /// <param name="radius"></param>
    /// <param name="mask"></param>
    public static void AttackOneScope(DamageInfo damage, float radius, int mask ,float dis = 0.01f)
    {
        // Sweeps a sphere of the given radius forward from the attack item. dis is the sweep
        // length, so with the default 0.01 the cast barely moves and probes just in front of the
        // item. Unlike AttackOnePoint it returns nothing, so callers learn of a hit only through
        // the DAMAGE event or damage.Hit.
        Transform attackItem = damage.AttackItem;
        Ray _ray = new Ray(attackItem.position, attackItem.forward);
        RaycastHit hit;
        if (Physics.SphereCast(_ray, radius, out hit, dis, mask))
        {
            GameObject attackObj = ColliderCache.Instance.GetRootDamages(hit.collider.gameObject);
            //保存射击的hit位置
            damage.Hit = new Hit();
            damage.Hit.hit = hit.collider;
            damage.Hit.hit_pos = hit.point;
            damage.Hit.hit_normal = hit.normal;

            if (attackObj)
            {
                vp_TargetEvent<DamageInfo>.Send(attackObj, EventName.DAMAGE, damage, vp_TargetEventOptions.DontRequireReceiver);
            }
        }
    }
    /// <summary>
    /// 范围伤害
    /// </summary>
    public static void AttackMulti(DamageInfo damage, float radius, int mask)
    {
        // The camera shake for an oil explosion fires before the overlap test, so it happens even
        // when nothing is in range.
        if (damage.Type == DamageInfo.DamageType.OilExplosion)
        {
            Vector3 position = damage.AttackItem.position;
            vp_GlobalEvent<int, Vector3>.Send(EventName.SHAKECAMERA, 1, position);
        }

        Transform attackItem = damage.AttackItem;
        // Only this ray's origin is used: it is the overlap centre and the point every hit normal
        // faces.
        Ray _ray = new Ray(attackItem.transform.position, attackItem.transform.forward);

        Collider[] colliders = Physics.OverlapSphere(_ray.origin, radius, mask);

        List<GameObject> attackList = new List<GameObject>();
        for (int i = 0; i < colliders.Length; i++)
        {
            Collider c = colliders[i];
            // The attacker's own collider is skipped so the blast does not hit its source. If
            // AttackItem has no Collider this is null and no collider is skipped.
            Collider attackCollider = attackItem.GetComponent<Collider>();

            if (c.collider != attackCollider)
            {
                GameObject attackObj = ColliderCache.Instance.GetRootDamages(c.collider.gameObject);
                // Several colliders can resolve to one damage root. attackList gives each root a
                // single DAMAGE and DEBUFF_CREATE, taken from whichever of its colliders
                // OverlapSphere lists first.
                if (attackObj && !attackList.Contains(attackObj))
                {
                    attackList.Add(attackObj);
                    //保存射击的hit位置
                    // The same DamageInfo is reused for every target. Hit is replaced before each
                    // send, so a receiver sees only its own hit.
                    damage.Hit = new Hit();
                    damage.Hit.hit = c;
                    // An overlap gives no contact point, so the collider's transform position is
                    // used instead, with the normal pointing from it back to the blast.
                    damage.Hit.hit_pos = c.collider.transform.position;
                    damage.Hit.hit_normal = (_ray.origin - c.collider.transform.position).normalized;

                    // For each target, DAMAGE is sent before DEBUFF_CREATE, and both carry the
                    // same DamageInfo.
                    vp_TargetEvent<DamageInfo>.Send(attackObj, EventName.DAMAGE, damage, vp_TargetEventOptions.DontRequireReceiver);
                    vp_TargetEvent<DamageInfo>.Send(attackObj, EventName.DEBUFF_CREATE, damage, vp_TargetEventOptions.DontRequireReceiver);
                }
            }
        }
    }

    /// <summary>
    /// Works like the other AttackMulti with two differences. _item travels with DEBUFF_CREATE
    /// through the two-argument event. The distinct roots that were hit are returned as a list,
    /// which is empty when nothing was in range.
    /// </summary>
    public static List<GameObject> AttackMulti(DamageInfo damage, float radius, int mask ,object _item)
    {
        if (damage.Type == DamageInfo.DamageType.OilExplosion)
        {
            Vector3 position = damage.AttackItem.position;
            vp_GlobalEvent<int, Vector3>.Send(EventName.SHAKECAMERA, 1, position);
        }

        Transform attackItem = damage.AttackItem;
        Ray _ray = new Ray(attackItem.transform.position, attackItem.transform.forward);
        
        Collider[] colliders = Physics.OverlapSphere(_ray.origin, radius, mask);

        List<GameObject> attackList = new List<GameObject>();
        for (int i = 0; i < colliders.Length; i++)
        {
            Collider c = colliders[i];
            Collider attackCollider = attackItem.GetComponent<Collider>();

            if (c.collider != attackCollider)
            {
                GameObject attackObj = ColliderCache.Instance.GetRootDamages(c.collider.gameObject);
                if (attackObj && !attackList.Contains(attackObj))
                {
                    attackList.Add(attackObj);
                    //保存射击的hit位置
                    damage.Hit = new Hit();
                    damage.Hit.hit = c;
                    damage.Hit.hit_pos = c.collider.transform.position;
                    damage.Hit.hit_normal = (_ray.origin - c.collider.transform.position).normalized;
                    vp_TargetEvent<DamageInfo>.Send(attackObj, EventName.DAMAGE, damage, vp_TargetEventOptions.DontRequireReceiver);
                    vp_TargetEvent<DamageInfo,object>.Send(attackObj, EventName.DEBUFF_CREATE, damage, _item ,vp_TargetEventOptions.DontRequireReceiver);
                }
            }
        }
        return attackList;
    }
    /// <summary>
    /// 获取攻击力
    /// </summary>
    public void GetAttackStu(DamageInfo damage, AttackStu attackStu)
    {
        //攻击类型
        if (damage.Type == DamageInfo.DamageType.PlayerBullet)
        {
            PoliceAttack(damage, attackStu);
        }
        else if (damage.Type == DamageInfo.DamageType.PartnerBullet)
        {
            PartnerAttack(damage, attackStu);
        }
        else if (damage.Type == DamageInfo.DamageType.EnemyBullet)
        {
            EnemyAttack(damage, attackStu);
        }
        else if (damage.Type == DamageInfo.DamageType.EnemyHand)
        {
            // EnemyHand shares EnemyAttack with EnemyBullet, and EnemyAttack branches on the type
            // again, so hand attacks skip crits and hit effects.
            EnemyAttack(damage, attackStu);
        }
        else if (damage.Type == DamageInfo.DamageType.BuffDamage)
        {
            BuffAttack(damage, attackStu);
        }
        else
        {
            // Every type not tested above, such as OilExplosion, takes the flat DamageF path.
            SimpleAttack(damage, attackStu);
        }
    }
    /// <summary>
    /// Passes DamageF through with weight 1 and crit multiplier 1 but flags the result as Iscrit 1.
    /// The flag marks it while the multiplier stays neutral.
    /// </summary>
    private void BuffAttack(DamageInfo damage, AttackStu attackStu)
    {
        float _attack = 0.0f;
        float _attackWeight = 1.0f;
        int isCrit = 0;
        float _eCritDamage = 1;
        _attack =   damage.DamageF;
        isCrit = 1;
        attackStu.attack = _attack;
        attackStu.attackWeight = _attackWeight;
        attackStu.critDamage = _eCritDamage;
        attackStu.Iscrit = isCrit;
    }

    /// <summary>
    /// The same flat pass-through as BuffAttack, but with Iscrit 3, which no other path sets, so
    /// these hits can be told apart downstream.
    /// </summary>
    private void SimpleAttack(DamageInfo damage, AttackStu attackStu)
    {
        float _attack = 0.0f;
        float _attackWeight = 1.0f;
        int isCrit = 0;
        float _eCritDamage = 1; 
        _attack = damage.DamageF;
        isCrit = 3;
        attackStu.attack = _attack;
        attackStu.attackWeight = _attackWeight;
        attackStu.critDamage = _eCritDamage;
        attackStu.Iscrit = isCrit;
    }

    /// <summary>
    /// Builds the player's bullet attack. Base is Weapon_fire_power × (1 + hero_total_wpn + bullet
    /// Percent_damage) + fixed bullet damage. For example, fire power 100, hero_total_wpn 0.2,
    /// percent 0.1 and fixed 15 give 100 × 1.3 + 15 = 145. Asynchronous PvP and then vehicle mode
    /// may overwrite this, and vehicle mode runs last, so it wins.
    /// </summary>
    private void PoliceAttack(DamageInfo damage, AttackStu attackStu)
    {
        float _attack = 0.0f;
        float _attackWeight = 1.0f;
        int isCrit = 0;
        float _eCritDamage = 1;
        if (damage.Type == DamageInfo.DamageType.PlayerBullet)
        {
            Transform attackItem = damage.AttackItem;
            vp_TargetEvent<DamageInfo>.Send(attackItem, EventName.SHOW_BULLETEFFECT, damage, vp_TargetEventOptions.DontRequireReceiver);
            vp_GlobalEvent.Send(EventName.PLAYER_GUN_ENEMY);
            // AttackSource is read as PlayerData, and every stat below comes from its WeaponData
            // and HeroData1.
            PlayerData player = damage.AttackSource as PlayerData;
            float _extraAttackPercent = 0f;//道具属性装备属性加成攻击力的百分比
            float _fixAttack = 0;//道具属性和装备属性加成固定攻击力
            // Bullet bonuses apply only while a special bullet is loaded; otherwise both stay 0
            // and the base is fire power × (1 + hero_total_wpn).
            if (player.WeaponData.m_IsLoadSpecialBullet == true)
            {
                _extraAttackPercent = (float)player.WeaponData.BulletItem.Percent_damage;
                // The (int) cast truncates fixed_damage to a whole number before it is stored as a
                // float; 15.8 becomes 15.
                _fixAttack =(int) player.WeaponData.BulletItem.fixed_damage;
            }
            _attack = (float)player.WeaponData.Weapon_fire_power * (1.0f + player.HeroData1.hero_total_wpn + _extraAttackPercent) + _fixAttack;
            if(GlobalLevelData.Instance.CurModeType == EN_MODETYPE.E_PvpAsyn)
            {
                // The first guninfo entry whose type equals the weapon's wpn_type replaces the
                // computed attack outright. With no match the formula result stays.
                for (int i=0;i<PVPData.Instance.ClientInfo.guninfo.Count;i++)
                {
                    if ((int)player.WeaponData.wpn_type== PVPData.Instance.ClientInfo.guninfo[i].type)
                    {
                        _attack = PVPData.Instance.ClientInfo.guninfo[i].damage;
                        break;
                    }
                }
            }
            if (GameModeManager.Instance.IsVehicleMode())
            {
                // Fixed attack per difficulty. Any other CurAdvMode value keeps the earlier
                // result.
                switch (GlobalData.CurAdvMode)
                {
                    case AdvEntryMode.EASY: _attack = 1130f;
                        break;
                    case AdvEntryMode.MIDDLE: _attack = 4430f;
                        break;
                    case AdvEntryMode.HARD: _attack = 10505f;
                        break;
                }
            }
            float _pCrit = 0f;
            _pCrit = (float)player.WeaponData.Weapon_crit;//玩家暴击百分比
            // The float form of Random.Range can return both ends of 0..1. A Weapon_crit of 0.25
            // gives about a 25% chance that the roll falls below it and sets isCrit to 1.
            float _pRandomValue = UnityEngine.Random.Range(0.0f, 1.0f);
            if (_pRandomValue < _pCrit)
            {
                //这里要检测暴击
                isCrit = 1;
                _eCritDamage = (float)player.WeaponData.Crit_damage;
            }

            //头部打击效果
            if (damage.Hit.hit.GetComponent<HitPoint>())
            {
                // Replaces a rolled crit flag with 2 but keeps _eCritDamage from the roll, so a
                // head hit can carry both the headshot weight and the crit multiplier.
                isCrit = 2;
                _attackWeight = (float)player.WeaponData.headshot_damage;
                vp_GlobalEvent.Send(EventName.HIT_HEAD_EFFECT);
            }

            //弱点打击 距离过近无法弱点打击
            if (damage.Hit.hit.GetComponent<WeakSpot>())
            {
                // A weak spot counts only when its index equals GlobalData.m_weakSpotIndex and
                // m_weakSpotAttack is true. It then takes the same weight and flag as a head hit,
                // so hitting both leaves one weight, not a product.
                if ((damage.Hit.hit.GetComponent<WeakSpot>().index == GlobalData.m_weakSpotIndex) && (GlobalData.m_weakSpotAttack == true))
                {
                    isCrit = 2;
                    _attackWeight = (float)player.WeaponData.headshot_damage;
                    vp_GlobalEvent.Send(EventName.SHOW_WEAKSPOT_HIT);
                }
            }
        }

        attackStu.attack = _attack;
        attackStu.attackWeight = _attackWeight;
        attackStu.critDamage = _eCritDamage;
        attackStu.Iscrit = isCrit;
    }

    /// <summary>
    /// EnemyBullet takes enemy_atk with an optional headshot weight and a crit roll. EnemyHand
    /// takes enemy_atk only, so its weight and multiplier stay 1 and Iscrit stays 0.
    /// </summary>
    private void EnemyAttack(DamageInfo damage, AttackStu attackStu)
    {
        float _attack = 0.0f;
        float _attackWeight = 1.0f;
        int isCrit = 0;
        float _eCritDamage = 1;
        if (damage.Type == DamageInfo.DamageType.EnemyBullet)
        {
            Transform attackItem = damage.AttackItem;
            vp_TargetEvent<DamageInfo>.Send(attackItem, EventName.SHOW_BULLETEFFECT, damage, vp_TargetEventOptions.DontRequireReceiver);
            EnemyModel emodel = damage.AttackSource as EnemyModel;
            // Unlike the player path, a head hit here changes only the weight. isCrit comes from
            // the roll alone.
            if (damage.Hit.hit.transform.GetComponent<HitPoint>())
            {
                _attackWeight = (float)emodel.WeaponData.headshot_damage;//敌人爆头
            }
            _attack = (float)emodel.enemy_atk;
            ObscuredFloat _eCrit = emodel.WeaponData.Weapon_crit;//敌人暴击
            ObscuredFloat _eRandomValue = UnityEngine.Random.Range(0.0f, 1.0f);
            // This is the same roll as the player's: a crit when the 0..1 random value is below
            // Weapon_crit.
            if (_eRandomValue < _eCrit)
            {
                _eCritDamage = (float)emodel.WeaponData.Crit_damage;
                isCrit = 1;
            }
        }
        else if (damage.Type == DamageInfo.DamageType.EnemyHand)
        {
            EnemyModel emodel = damage.AttackSource as EnemyModel;
            _attack = (float)emodel.enemy_atk;
        }
        
        attackStu.attack = _attack;
        attackStu.attackWeight = _attackWeight;
        attackStu.critDamage = _eCritDamage;
        attackStu.Iscrit = isCrit;
    }

    /// <summary>
    /// Has the same shape as the EnemyBullet branch, but the base is the Cannon's
    /// Weapon_fire_power, with no hero or bullet bonus and no PvP or vehicle override.
    /// </summary>
    private void PartnerAttack(DamageInfo damage, AttackStu attackStu)
    {
        float _attack = 0.0f;
        float _attackWeight = 1.0f;
        int isCrit = 0;
        float _eCritDamage = 1;
        if (damage.Type == DamageInfo.DamageType.PartnerBullet)
        {
            Transform attackItem = damage.AttackItem;
            vp_TargetEvent<DamageInfo>.Send(attackItem, EventName.SHOW_BULLETEFFECT, damage, vp_TargetEventOptions.DontRequireReceiver);
            Cannon partner = damage.AttackSource as Cannon;
            if (damage.Hit.hit.transform.GetComponent<HitPoint>())
            {
                _attackWeight = (float)partner.WeaponData.headshot_damage;//爆头伤害
            }
            _attack = (float)partner.WeaponData.Weapon_fire_power;//战友枪械攻击力
            ObscuredFloat _eCrit = partner.WeaponData.Weapon_crit;//战友暴击
            ObscuredFloat _eRandomValue = UnityEngine.Random.Range(0.0f, 1.0f);
            if (_eRandomValue < _eCrit)
            {
                _eCritDamage = (float)partner.WeaponData.Crit_damage;
                isCrit = 1;
            }
        }
        attackStu.attack = _attack;
        attackStu.attackWeight = _attackWeight;
        attackStu.critDamage = _eCritDamage;
        attackStu.Iscrit = isCrit;
    }
}

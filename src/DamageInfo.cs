using UnityEngine;

/// <summary>
/// One attack: who makes it, its kind, what it comes from and how much it does.
/// </summary>
public class DamageInfo
{
    //伤害类型
    public enum DamageType
    {
        PlayerBullet,
        PartnerBullet,
        EnemyBullet,
        EnemyHand,
        EnemyExplosion,
        OilExplosion,
        BuffDamage,
        PlayerExplosion,
    }

    //攻击者: PlayerData, Cannon or EnemyModel by Type
    public object AttackSource;
    public DamageType Type;
    //攻击物体, its position and forward aim the attack
    public Transform AttackItem;
    public float DamageF;
    //命中信息, set by BattleUtil when something is hit
    public Hit Hit;

    public DamageInfo(object _source, DamageType _type, Transform _attackItem, float _damage)
    {
        AttackSource = _source;
        Type = _type;
        AttackItem = _attackItem;
        DamageF = _damage;
    }
}

/// <summary>
/// Where an attack hit: the collider, the point and the surface normal.
/// </summary>
public class Hit
{
    public Collider hit;
    public Vector3 hit_pos;
    public Vector3 hit_normal;
}

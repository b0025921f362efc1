using System.Collections.Generic;
using BehaviorDesigner.Runtime;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>
/// An enemy or PvP robot: its data, state and actions.
/// </summary>
public class EnemyModel : MonoBehaviour
{
    //敌人类型
    public const int TYPE_ADDHP = 1;
    public const int TYPE_SNIPE = 2;
    public const int TYPE_GRENADE = 3;
    public const int TYPE_RPG = 4;
    public const int TYPE_MACHI = 5;

    //PVP阵营, the values of the enemy_team column
    public enum E_PVP_TEAM
    {
        Player = 1,
        Enemy = 2,
    }

    //敌人种类, the values of enemy_type; AIBehaviorTreeCache loads a tree for each
    public enum E_ENEMY_TYPE
    {
        NORMAL = 0,
        CURE = 1,
        SNIPE = 2,
        GRENADE = 3,
        RPG = 4,
        MACHI = 5,
        BUST = 6,
        PEOPLE = 7,
        ESCAPEENMEY = 8,
        FLEEPEOPLE = 9,
        SURRENDERPEOPLE = 10,
        KIDNAP = 11,
        ESCAPCOMMON = 12,
        BOSSSHOOTER = 13,
        COWBOY = 14,
        KINGSHIELD = 15,
        UAV = 16,
        CANNON = 17,
        ZOMBIE_NF1 = 18,
        ZOMBIE_NM1 = 19,
        ZOMBIE_BOMB = 20,
        ZOMBIE_SHEILD = 21,
        ZOMBIE_BOSS1 = 22,
        ZOMBIE_THROW = 23,
        GOLDENENEMY = 24,
        TANK = 25,
        HELICOPTER = 26,
        FORT = 27,
        FORTRESS = 28,
        NINAJI = 29,
        PVP_ROBOT = 30,
    }

    //敌人状态
    public enum E_ENEMY_STATE
    {
        None = 0,
        Normal = 1,
        Invincible = 2,
    }

    public int ID;
    public int enemy_type;
    public string enemy_model;
    public string guideId;
    public ObscuredFloat enemy_HP;
    public ObscuredFloat Enemy_CurrentHp;
    public ObscuredFloat enemy_atk;
    public float Enemy_speed;
    //近战距离, -1 for a flat 4
    public float atk_distance;
    //瞄准和射击时蹲下的概率
    public float aim_crouch;
    public float shot_crouch;
    //攻击位置, one entry per cover
    public string[] attack_pos;
    public float m_shootRange = 100f;
    public WeaponData WeaponData = new WeaponData();
    public ItemData ItemData;
    //PVP道具: grenade, rocket
    public List<ItemData> pvp_items = new List<ItemData>();
    public PvpRoleData PvpRoleData;
    //头顶名字, it shows the alerts
    public GameObject m_namep;
    public GameObject m_alertMark;
    public GameObject LaserOwner;
    public GameObject MuzzleFlashOwer;
    public Vector3 NextTarget;
    //身体挂点, [0] the chest that chains and aims go to
    public Transform[] BodyPoint;
    //空降落点
    public Vector3 targetDropPos;
    public bool dead;
    //模型已加载
    public bool Loaded;

    private E_ENEMY_STATE m_state;

    public E_ENEMY_STATE State
    {
        get { return m_state; }
        set { m_state = value; }
    }

    public Animator Animator
    {
        get { return GetComponentInChildren<Animator>(); }
    }

    public NavMeshAgent NavMeshAgent
    {
        get { return GetComponent<NavMeshAgent>(); }
    }

    public AudioSource Audio
    {
        get { return GetComponent<AudioSource>(); }
    }

    public BehaviorTree BehaviorTree
    {
        get { return GetComponent<BehaviorTree>(); }
    }

    public HitPoint HitPoint
    {
        get { return GetComponentInChildren<HitPoint>(true); }
    }

    public RightHand Rhand
    {
        get { return GetComponentInChildren<RightHand>(true); }
    }

    public RPGGun RpgGun
    {
        get { return GetComponentInChildren<RPGGun>(true); }
    }

    public EnemyShooter Shooter
    {
        get { return GetComponentInChildren<EnemyShooter>(true); }
    }

    void OnEnable()
    {
        vp_TargetEvent<float>.Register(gameObject, EventName.ADDENEMYHP, AddHp);
        vp_TargetEvent<DamageInfo>.Register(gameObject, EventName.DAMAGE, Damage);
        //身上的碰撞体, so hits on them damage this enemy
        foreach (Collider c in GetComponentsInChildren<Collider>())
        {
            ColliderCache.Instance.Add(c.gameObject, gameObject);
        }
    }

    void OnDisable()
    {
        vp_TargetEvent<float>.Unregister(gameObject, EventName.ADDENEMYHP, AddHp);
        vp_TargetEvent<DamageInfo>.Unregister(gameObject, EventName.DAMAGE, Damage);
    }

    //受伤: the hit's damage by BattleUtil's rules, down to 0; none while invincible
    void Damage(DamageInfo damage)
    {
        if (dead || m_state == E_ENEMY_STATE.Invincible)
        {
            return;
        }
        BattleUtil.AttackStu stu = new BattleUtil.AttackStu();
        BattleUtil.Instance.GetAttackStu(damage, stu);
        float damageF = Mathf.Max(stu.attack, 1) * stu.attackWeight * stu.critDamage + UnityEngine.Random.Range(0, 5);
        Enemy_CurrentHp = Mathf.Max(Enemy_CurrentHp - damageF, 0);
        dead = Enemy_CurrentHp <= 0;
    }

    //加血, up to full HP
    void AddHp(float _hp)
    {
        if (dead)
        {
            return;
        }
        Enemy_CurrentHp = Mathf.Min(Enemy_CurrentHp + _hp, enemy_HP);
    }

    //开一枪: a bullet from the muzzle along its forward at the players
    public void Attack()
    {
        DamageInfo damage = new DamageInfo(this, DamageInfo.DamageType.EnemyBullet, Shooter.transform, 0);
        BattleUtil.AttackOnePoint(damage, m_shootRange, Layers.Mask.Players);
    }

    //警戒, the mark over the head shows
    public void PlayAlert()
    {
        if (m_alertMark != null)
        {
            m_alertMark.SetActive(true);
        }
    }

    public void RemoveSelf()
    {
        Destroy(gameObject);
    }

    //寻路到目标; a speed of 0 keeps the enemy's own
    public void MoveByNavAgent(Vector3 _target, float _speed)
    {
        NavMeshAgent agent = NavMeshAgent;
        agent.enabled = true;
        agent.speed = _speed > 0 ? _speed : Enemy_speed;
        agent.SetDestination(_target);
    }

    public void StopNavAgent()
    {
        NavMeshAgent.enabled = false;
    }

    //技能参数, from the enemy_skill table
    public float GetSkillFloatValue(string _skillId, string _param)
    {
        return enemy_skill.Instance().getFloatById(_skillId, _param);
    }
}

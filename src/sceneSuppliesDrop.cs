/*
 * Destructible crate that takes DAMAGE events on its gameObject. When health hits zero, it sends
 * MSG_DESTORYSCENEOBJ and then DROP_PROPS_REWARD to its own gameObject, where a sceneSupplies
 * component can open the reward. Each enable restores full health and the collider and registers
 * the object in ColliderCache, so a pooled crate can be hit again.
 */
using UnityEngine;

public class sceneSuppliesDrop : MonoBehaviour 
{ 
	private BoxCollider m_boxCollider;
    public float m_MaxHealth = 1;
    /// <summary>
    /// The default of 1 means the first damaging hit normally destroys the crate.
    /// </summary>
    private float m_CurrentHealth = 1;

    void Awake()
    {
        RegisterAllMessage();
        m_boxCollider = GetComponent<BoxCollider>();
    }

    void OnEnable()
    {
        m_boxCollider.enabled = true;
        m_CurrentHealth = m_MaxHealth;
        ColliderCache.Instance.Add(this.gameObject, this.gameObject);
    }

    void OnDisable()
    {
    }

    void OnDestroy()
    {
        UnRegisterAllMessage();
    }

    public virtual void Damage(DamageInfo damage)
    {
        // Hits after death are ignored, which keeps the reward from being sent twice.
        if (m_CurrentHealth <= 0.0f)
        {
            return;
        }

        BattleUtil.AttackStu stu = new BattleUtil.AttackStu();
        // Overwrites damage.DamageF with this crate's own calculation, so the value the sender set
        // does not count here.
        GetDamage(damage, stu);

        if (damage.DamageF > 0)
        {
            // Health is clamped at 0, e.g. 1 health minus 15 damage gives 0.
            m_CurrentHealth = Mathf.Max(m_CurrentHealth - damage.DamageF, 0);
        }

        if (m_CurrentHealth <= 0.0f)
        {
			vp_TargetEvent<GameDefine.MessageType, System.Object>.Send(gameObject, "TargetMessageType",GameDefine.MessageType.MSG_DESTORYSCENEOBJ, "1", vp_TargetEventOptions.DontRequireReceiver);
            Die();
            return;
        }
    }
    private void RegisterAllMessage()
    {
        vp_TargetEvent<DamageInfo>.Register(gameObject, EventName.DAMAGE, Damage);
    }

    private void UnRegisterAllMessage()
    {
        vp_TargetEvent<DamageInfo>.Unregister(gameObject, EventName.DAMAGE, Damage);
    }

    private void GetDamage(DamageInfo damage, BattleUtil.AttackStu attackStu)
    {
        float critDamage = 0.0f;
        BattleUtil.Instance.GetAttackStu(damage, attackStu);
        // critDamage is 0, so this is max(attack, 1) × weight × crit plus a random int from 0 to
        // 4. For example, attack 10, weight 1 and crit 1.5 give 15 to 19.
        damage.DamageF = Mathf.Max(attackStu.attack - critDamage, 1) * attackStu.attackWeight * attackStu.critDamage + UnityEngine.Random.Range(0, 5);
    }
    public virtual void Die()
    {
        // Stops if the object is destroyed, this component is disabled or the object is inactive.
        if (!gameObject || !enabled || !gameObject.activeSelf)
            return;

        Disappear();
    }

    private void Disappear()
    {
        // Disabling the collider stops further trigger hits until OnEnable turns it back on.
        m_boxCollider.enabled = false;        
        vp_TargetEvent.Send(gameObject, EventName.DROP_PROPS_REWARD, vp_TargetEventOptions.DontRequireReceiver);
    }
}

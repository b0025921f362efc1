using UnityEngine;

/// <summary>
/// A grenade: it waits in the thrower's hand, flies to the target when thrown and explodes there,
/// hurting the players within its radius, then goes back to the pool.
/// </summary>
public class Grenades : MonoBehaviour
{
    public float m_flyTime = 1f;
    public float m_radius = 3f;

    private DamageInfo.DamageType m_damageType;
    private ItemData m_item;
    private object m_owner;
    private Vector3 m_from;
    private Vector3 m_target;
    private float m_flyStart = -1;

    public void initGrenades(GameObject _hand, DamageInfo.DamageType _type, ItemData _item, object _owner)
    {
        m_damageType = _type;
        m_item = _item;
        m_owner = _owner;
        m_flyStart = -1;
        transform.SetParent(_hand.transform);
    }

    public void ThrowGrenades(Vector3 _target)
    {
        transform.SetParent(null);
        m_from = transform.position;
        m_target = _target;
        m_flyStart = Time.time;
    }

    void Update()
    {
        if (m_flyStart < 0)
        {
            return;
        }
        float t = (Time.time - m_flyStart) / m_flyTime;
        transform.position = Vector3.Lerp(m_from, m_target, t);
        if (t >= 1)
        {
            m_flyStart = -1;
            float damage = Random.Range((float)m_item.Item_damage_lower, (float)m_item.Item_damage_upper);
            BattleUtil.AttackMulti(new DamageInfo(m_owner, m_damageType, transform, damage), m_radius, Layers.Mask.Players);
            ResoucesLoading.Instance.Remove(transform);
        }
    }
}

using UnityEngine;

/// <summary>
/// A rocket launcher: it is bound to a hang point and holds its rocket (the projectile) until fired.
/// </summary>
public class RPGGun : MonoBehaviour
{
    //火箭弹
    public Transform m_project;
    public float m_flySpeed = 10f;

    private GameObject m_hangPoint;

    public void initRPG(GameObject _hangPoint, DamageInfo.DamageType _type, ItemData _item, object _owner)
    {
        m_hangPoint = _hangPoint;
    }

    //枪挂到挂点上
    public void ResetRPGGunPos()
    {
        transform.SetParent(m_hangPoint.transform);
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
    }

    //火箭弹回到枪口
    public void ResetProjectPos()
    {
        if (m_project == null)
        {
            return;
        }
        m_project.SetParent(transform);
        m_project.localPosition = Vector3.zero;
        m_project.localRotation = Quaternion.identity;
        m_project.gameObject.SetActive(true);
    }

    public void SetflySpeed(float _speed)
    {
        m_flySpeed = _speed;
    }

    public void RPGDestoryByCustom()
    {
        Destroy(gameObject);
    }
}

/*
 * Animates a two-part vehicle crosshair that spreads while firing and closes again afterwards.
 * FireEffect is called per shot; it reloads the timing and speeds from the weapon data and opens a
 * spread window. During that window, CrosshairScale pushes the left part toward -x and the right
 * part toward +x on each fixed step, up to GetMaxDistance. Once the window ends, CrosshairRecover
 * moves both parts back toward their rest x.
 */
using UnityEngine;

public class VehicleAim : MonoBehaviour
{
    private GameObject m_fireLeft;
    private GameObject m_fireRight;

    private Vector3 m_fireLeftPos;
    private Vector3 m_fireRightPos;
    private Vector3 m_sightTempPos;

    private float m_fireDistance = 1.2f;
    private float m_recoverDistance = 0.8f;

    private float m_fireTime = 0.055f;
    private float m_scaleTime;

    private PlayerData m_playerData;

    void Start()
    {
        m_playerData = vp_GlobalEventReturn<PlayerData>.Send(EventName.GETPLAYERDATA);
        m_fireLeft = transform.Find("left").gameObject;
        m_fireRight = transform.Find("right").gameObject;
        // These are rest x values compared against world positions, and the spread is measured
        // from them.
        m_fireLeftPos = new Vector3(1.7f, 0, -413.6f);
        m_fireRightPos = new Vector3(2.5f, 0, -413.6f);
        m_sightTempPos = new Vector3(1, 1, 1);
    }

    void FixedUpdate()
    {
        CrosshairScale();
        CrosshairRecover();
    }

    public void FireEffect()
    {
        // The window is half a shot interval: a fire rate of 10 gives 1/10/2 = 0.05 s.
        m_fireTime = 1f / (float)m_playerData.WeaponData.Weapon_fire_rate / 2;
        m_fireDistance = (float)m_playerData.WeaponData.increase_spped;
        m_recoverDistance = (float)m_playerData.WeaponData.decrease_speed;

        // The window is only extended while the left part still has room to spread.
        if (m_fireLeft.transform.position.x - m_fireLeftPos.x > -1 * GetMaxDistance())
        {
            m_scaleTime = Time.time + m_fireTime;
        }
    }

    private void CrosshairScale()
    {
        if (Time.time < m_scaleTime)
        {
            m_sightTempPos = new Vector3();

            if (m_fireLeft.transform.position.x - m_fireLeftPos.x > -1 * GetMaxDistance())
            {
                // Inside FixedUpdate, Time.deltaTime is the fixed step, so both speeds are in
                // units per second.
                m_sightTempPos.Set(m_fireLeft.transform.position.x - Time.deltaTime * m_fireDistance, m_fireLeft.transform.position.y, m_fireLeft.transform.position.z);
                m_fireLeft.transform.position = m_sightTempPos;
            }

            if (m_fireRight.transform.position.x - m_fireRightPos.x < GetMaxDistance())
            {
                m_sightTempPos.Set(m_fireRight.transform.position.x + Time.deltaTime * m_fireDistance, m_fireRight.transform.position.y, m_fireRight.transform.position.z);
                m_fireRight.transform.position = m_sightTempPos;
            }
        }
    }

    private void CrosshairRecover()
    {
        if (Time.time < m_scaleTime)
        {
            return;
        }

        if (m_fireLeft.transform.position.x < m_fireLeftPos.x)
        {
            m_sightTempPos.Set(m_fireLeft.transform.position.x + Time.deltaTime * m_recoverDistance, m_fireLeft.transform.position.y, m_fireLeft.transform.position.z);
            m_fireLeft.transform.position = m_sightTempPos;
        }

        if (m_fireRight.transform.position.x > m_fireRightPos.x)
        {
            m_sightTempPos.Set(m_fireRight.transform.position.x - Time.deltaTime * m_recoverDistance, m_fireRight.transform.position.y, m_fireRight.transform.position.z);
            m_fireRight.transform.position = m_sightTempPos;
        }
    }

    private float GetMaxDistance()
    {
        // Example: accuracy 0.8 and para_2 10 give (1 - 0.8) * 10 * 0.5 = 1 unit of spread per
        // side, while accuracy 1 gives none.
        return (1 - (float)m_playerData.WeaponData.Weapon_accuracy) * (float)m_playerData.WeaponData.para_2 * .5f;
    }
}

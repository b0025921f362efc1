/*
 * Shows one of four child effects in response to VEHICLE_EFFECT, and hides all of them on
 * VEHICLE_EFFECT_CLOSE and at Start.
 */
using UnityEngine;

public class VehicleEffect : MonoBehaviour
{
    private GameObject m_smoke;
    private GameObject m_fire;
    private GameObject m_fail;
    private GameObject m_victory;
    private GameObject m_curEffect;

    void Awake()
    {
        // Each child must exist, since gameObject is read directly from the result of Find.
        m_smoke = transform.Find("ef_Hammer_poshui1").gameObject;
        m_fire = transform.Find("ef_Hammer_poshui2").gameObject;
        m_fail = transform.Find("ef_Hammer_baozha").gameObject;
        m_victory = transform.Find("ef_yanhua").gameObject;

        vp_GlobalEvent<GameDefine.E_VehicleEffectType>.Register(EventName.VEHICLE_EFFECT, SetEffectActive);
        vp_GlobalEvent.Register(EventName.VEHICLE_EFFECT_CLOSE, SetEffectNegative);
    }

    void Start()
    {
        // Start hides all four effects, so they begin off whatever the prefab's saved state is.
        SetEffectNegative();
    }

    void OnDestroy()
    {
        vp_GlobalEvent<GameDefine.E_VehicleEffectType>.Unregister(EventName.VEHICLE_EFFECT, SetEffectActive);
        vp_GlobalEvent.Unregister(EventName.VEHICLE_EFFECT_CLOSE, SetEffectNegative);
    }

    /// <summary>
    /// Activating one effect does not hide the others, so earlier effects stay on until the close
    /// event. An enum value not listed here leaves the previous selection in m_curEffect, which is
    /// then shown again if it is inactive.
    /// </summary>
    void SetEffectActive(GameDefine.E_VehicleEffectType _type)
    {
        switch (_type)
        {
            case GameDefine.E_VehicleEffectType.E_Smoke:
                m_curEffect = m_smoke;
                break;
            case GameDefine.E_VehicleEffectType.E_Fire:
                m_curEffect = m_fire;
                break;
            case GameDefine.E_VehicleEffectType.E_Fail:
                m_curEffect = m_fail;
                break;
            case GameDefine.E_VehicleEffectType.E_Victory:
                m_curEffect = m_victory;
                break;
        }

        if (m_curEffect != null && !m_curEffect.activeSelf)
        {
            m_curEffect.SetActive(true);
        }
    }

    void SetEffectNegative()
    {
        m_smoke.SetActive(false);
        m_fire.SetActive(false);
        m_fail.SetActive(false);
        m_victory.SetActive(false);
    }
}

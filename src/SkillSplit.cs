/*
 * Drives a fan-shaped split skill. A MSG_CREAFESKILLEFFECT target message stores the SkillInfo,
 * and half a second later the object moves to the release transform and starts a five-second
 * coroutine. About every 0.15 seconds, that coroutine re-aims at the current sight point and
 * spawns m_lineNums skill bullets spread across m_Angles degrees, passing each one m_skillInfo
 * through MSG_INITDAMAGEDATA. The object destroys itself when the coroutine ends, or on
 * MSG_BREAKSKILL or MSG_SPLITDESTORY.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class SkillSplit : MonoBehaviour
{
    private SkillInfo m_skillInfo;

    private List<GameObject> m_EfBullets;

    private float m_Angles;              //技能释放角度  
    private int m_lineNums;             //技能束个数

    private void Awake()
    {
        // With 30 degrees and 6 beams, adjacent beams are 5 degrees apart; see GetAnglesByTag.
        m_Angles = 30;
        m_lineNums = 6;

        RegisterAllMessage();
    }

    private void RegisterAllMessage()
    {
        vp_TargetEvent<GameDefine.MessageType, System.Object>.Register(this.gameObject, "TargetMessageType", EventMessageHandle);
    }

    #region UnRegisterMessage
    void OnDestroy()
    {
        UnRegisterAllMessage();
    }

    void UnRegisterAllMessage()
    {
        vp_GlobalEvent<GameDefine.MessageType, System.Object>.Unregister("GlobalMessageType", EventMessageHandle);
        vp_TargetEvent<GameDefine.MessageType, System.Object>.Unregister(this.gameObject, "TargetMessageType", EventMessageHandle);
    }
    #endregion

    void EventMessageGlobalHandle(GameDefine.MessageType _msgType, System.Object _arg)
    {
        Debug.Log("EventMessageGlobalHandle");
    }

    void Start()
    {
        // The global handler is added here, after Awake's target registration; OnDestroy removes
        // both.
        vp_GlobalEvent<GameDefine.MessageType, System.Object>.Register("GlobalMessageType", EventMessageHandle);

        if (!Init())
            Debugger.LogWarning("Init failed !");

    }

    bool Init()
    {
        Vector3 _sightPoint = vp_GlobalEventReturn<Vector3>.Send(EventName.GETSIGHTPOINT);
        // Faces the sight point on Start, so the transform is already aimed before any wave runs.
        transform.forward = (_sightPoint - transform.position).normalized;
        return true;
    }

    private void StopAction()
    {
        StopCoroutine(CreateWaves());
    }

    /// <summary>
    /// 技能效果
    /// </summary>
    private void ActEffect()
    {
        if ( m_skillInfo != null && m_skillInfo.m_ReleaseTransform != null )
        {
            transform.position = m_skillInfo.m_ReleaseTransform.position;
        }
        StartCoroutine(CreateWaves());
    }

    void EventMessageHandle(GameDefine.MessageType _msgType, System.Object _arg)
    {
        switch (_msgType)
        {
            case GameDefine.MessageType.MSG_CREAFESKILLEFFECT:
                m_skillInfo = (SkillInfo)_arg;
                // A null SkillInfo is only logged; the 0.5 s timer still runs ActEffect, which
                // then skips the repositioning and still starts the waves.
                if (m_skillInfo == null)
                {
                    Debug.Log("MSG_CREAFESKILLEFFECT m_skillInfo is null");
                }
                //释放放技能动画时长
                TimerUtil.In(0.5f, ActEffect);
                break;
            case GameDefine.MessageType.MSG_BREAKSKILL:
                RemoveSelf();
                break;
            case GameDefine.MessageType.MSG_SPLITDESTORY:
                RemoveSelf();
                break;
            default:
                break;
        }
    }

    void Update()
    {

    }

    IEnumerator CreateWaves()
    {
        float _tim = 5; 
        float _dTim = 0;
        // _tim counts down the 5 s lifetime, and _dTim accumulates time since the last volley. A
        // volley fires on the first frame where _dTim passes 0.15 s, so volleys follow frame
        // boundaries rather than an exact period.
        while (_tim > 0)
        {
            _dTim += Time.deltaTime;
            _tim -= Time.deltaTime;
            if (_dTim > 0.15f)
            {
                CreateWavesDamage();
                _dTim = 0;
            }
            yield return null;
        }
        RemoveSelf();
    }

    void CreateWavesDamage()
    {
        // Re-aims before each volley, so the fan follows the sight point as it moves.
        Vector3 _sightPoint = vp_GlobalEventReturn<Vector3>.Send(EventName.GETSIGHTPOINT);
        transform.forward = (_sightPoint - transform.position).normalized;

        for (int i = 0; i < m_lineNums; i++)
        {
            GameObject _obj = ResoucesLoading.Instance.Instantiate(ResoucesLoading.SKILLBULLET, Vector3.zero, GetAnglesByTag(i));
            // The spawn call places the bullet at the origin; only its rotation is used, and the
            // position is set here.
            _obj.transform.position = transform.position;
            vp_TargetEvent<GameDefine.MessageType, System.Object>.Send(_obj.gameObject, "TargetMessageType", GameDefine.MessageType.MSG_INITDAMAGEDATA, m_skillInfo, vp_TargetEventOptions.DontRequireReceiver);
        }
    }

    private Quaternion GetAnglesByTag(int _tag)
    {
        Vector3 _myAngles = transform.eulerAngles;
        // Yaw = own yaw - m_Angles/2 + (m_Angles/m_lineNums) * _tag. With 30 and 6, tags 0 to 5
        // give offsets of -15, -10, -5, 0, +5 and +10 degrees; pitch and roll are kept.
        Vector3 _RotaAngle = new Vector3(_myAngles.x, transform.eulerAngles.y - m_Angles * .5f + (m_Angles / m_lineNums) * _tag, transform.eulerAngles.z);
        return Quaternion.Euler(_RotaAngle);
    }

    private void RemoveSelf()
    {
        Destroy(gameObject);
    }
}

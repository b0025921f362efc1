/*
 * Makes a drone companion trail the player and fire in random bursts. Init fetches the player's
 * transform through GETPLAYERDATA and hides the fire effect. Update then eases the drone toward a
 * point beside the player and alternates between idle and attack timers. ChangeState toggles the
 * animator's Attack bool and the fire effect to match.
 */
using UnityEngine;
using System;

public class UACController : MonoBehaviour
{
    private Transform m_playerTransform;
    private Transform m_transform;
    private Animator m_animator;
    private GameObject m_fireEffect;
    private bool m_attack;

    private string str_UIDroneAttack = "Attack";

    /// <summary>
    /// The first attack starts after 5 s; each later idle gap is re-rolled to between 5 and 10 s
    /// when an attack begins.
    /// </summary>
    private float m_idleTime = 5;
    private float m_attackTime;

    private void Awake()
    {
        m_transform = transform;
        m_animator = transform.GetComponent<Animator>();
        // The prefab must contain this child path; Find returns null otherwise, and reading
        // gameObject from it fails in Awake.
        m_fireEffect = transform.Find("zhongxin/Bone001/ef_m009_uav_fire").gameObject;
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
        vp_TargetEvent<GameDefine.MessageType, System.Object>.Unregister(this.gameObject, "TargetMessageType", EventMessageHandle);
    }
    #endregion

    void Start()
    {
        if (!Init())
        {
            Debugger.LogWarning("Init failed !");
        }
    }

    bool Init()
    {
        m_playerTransform = vp_GlobalEventReturn<PlayerData>.Send(EventName.GETPLAYERDATA).transform;
        m_fireEffect.SetActive(false);
        return true;
    }

    void EventMessageHandle(GameDefine.MessageType _msgType, System.Object _arg)
    {
        switch (_msgType)
        {
            default:
                break;
        }
    }

    void Update()
    {
        if (m_playerTransform != null && m_transform != null)
        {
            // The target point is one unit to the player's left and 2.5 units up. The 2 *
            // deltaTime factor closes a fixed share of the gap each frame, about 3.3% at 60 fps,
            // so the drone lags behind and settles smoothly.
            m_transform.position = Vector3.Lerp(m_transform.position, m_playerTransform.position - m_playerTransform.right + m_playerTransform.up * 2.5f, 2 * Time.deltaTime);
            m_transform.rotation = Quaternion.Lerp(m_transform.rotation, Quaternion.LookRotation(m_playerTransform.forward), 2 * Time.deltaTime);

            if (!m_attack)
            {
                m_idleTime -= Time.deltaTime;
                if (m_idleTime <= 0)
                {
                    m_idleTime = UnityEngine.Random.Range(5f, 10f);
                    m_attack = true;
                    ChangeState();
                }
            }
            else
            {
                // Counts down the attack duration set by ChangeState; reaching zero returns the
                // drone to idle.
                if (m_attackTime > 0)
                {
                    m_attackTime -= Time.deltaTime;
                    if (m_attackTime <= 0)
                    {
                        m_attack = false;
                        ChangeState();
                    }
                }
            }
        }
    }

    private void ChangeState()
    {
        if (m_animator == null)
        {
            return;
        }

        if (m_attack)
        {
            m_animator.SetBool(str_UIDroneAttack, true);
            m_fireEffect.SetActive(true);
            // Each burst lasts a random 3 to 5 seconds.
            m_attackTime = UnityEngine.Random.Range(3f, 5f);
        }
        else
        {
            m_animator.SetBool(str_UIDroneAttack, false);
            m_fireEffect.SetActive(false);
        }
    }
}

using UnityEngine;
using System;

/// <summary>
/// Aiming marker that for two seconds follows the point returned by the GETSIGHTPOINT event. It
/// then fires the skill's hit effect at its own position through SkillManager and destroys itself.
/// MSG_DAWNLIGHTCREATE fires it early with a given SkillInfo, and MSG_DAWNLIGHTDESTORY removes it
/// without firing.
/// </summary>
public class SkillWarnning : MonoBehaviour 
{
	private Transform m_transform;
	private SkillInfo m_skillInfo;
	private float m_LifeTime = 2.0f;
	void Awake()
	{
		m_transform = transform;
		RegisterAllMessage();
	}
	
	private void RegisterAllMessage()
	{       
        // This is a target event on this gameObject, even though its name reads
        // "GlobalMessageType".
        vp_TargetEvent<GameDefine.MessageType, System.Object>.Register( gameObject, "GlobalMessageType",EventMessageHandle );
	}	
	void OnDestroy()
	{
		UnRegisterAllMessage();
	}

	private void UnRegisterAllMessage()
    {
        vp_TargetEvent<GameDefine.MessageType, System.Object>.Unregister( gameObject, "GlobalMessageType", EventMessageHandle );        
    }
    
	// Use this for initialization
	void Start () 
	{
		if( !Init() )
		{
			Debugger.LogWarning("Init failed !");
			return;
		}
	}
	
	bool Init()
	{		
		return true;
	}
	
	private void EventMessageHandle(GameDefine.MessageType _msgType, System.Object _arg)
	{
		switch(_msgType)
		{
		case GameDefine.MessageType.MSG_DAWNLIGHTCREATE:
			{
				// A wrong argument type throws InvalidCastException. A null argument falls back to
				// the current skill in CreateDawnLight.
				m_skillInfo = (SkillInfo)_arg;
				CreateDawnLight();
			}break;
		case GameDefine.MessageType.MSG_DAWNLIGHTDESTORY:
		{
				RemoveSelf(); 
            }break;        
		}
	}
	
	private void CreateDawnLight()
	{
		if(m_skillInfo == null)
		{
			m_skillInfo = SkillManager.GetInstance().GetCurSkillInfo();
		}
		//轰炸曝炸射线
		SkillManager.GetInstance().ActHitEffect(m_skillInfo,transform.position);
		RemoveSelf();
	}
	// Update is called once per frame
	void Update () 
	{
		if(m_LifeTime > 0.0f)
		{		
			m_LifeTime -= Time.deltaTime;
			// Each frame snaps the marker to the sight point, so the hit lands where the sight was
			// on the last frame.
			m_transform.position = vp_GlobalEventReturn<Vector3>.Send(EventName.GETSIGHTPOINT);	
			// Once m_LifeTime reaches zero the outer check fails, so the effect fires only once
			// from Update.
			if(m_LifeTime <= 0.0f)
			{
				CreateDawnLight();
			}
		}
	}
	
	
	void RemoveSelf()
	{
        GameObject.Destroy(gameObject);
	}
	
}

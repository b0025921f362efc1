/*
 * Split-bullet projectile that stays still until MSG_INITDAMAGEDATA delivers its SkillInfo. It
 * then moves forward each frame and shows its trail effect. It destroys itself after 100 units of
 * travel, on MSG_SPLITDESTORY, or on touching a collider whose damage root has an EnemyModel,
 * which it damages first. Messages arrive on both a global channel and a channel for this
 * gameObject, and both use the same handler.
 */
using UnityEngine;
using System;

public class SkillSplitBullet : MonoBehaviour 
{
	private bool m_IsFire;
	private Transform m_transform;
	private Vector3 m_Orgpos;
	private SkillInfo m_skillInfo;
	private GameObject m_effect;
	/// <summary>
	/// Added to the position every frame, not scaled by time, so distance travelled depends on
	/// frame rate. At 60 fps that is 45 units per second.
	/// </summary>
	private float m_Speed = 0.75f;
	void Awake()
	{
		m_transform = transform;
		m_effect = transform.Find("ef_fenliedan_tuowei").gameObject;
        if (m_effect != null)
        {
            // The trail stays hidden until the bullet is fired.
            m_effect.SetActive(false);
        }
        RegisterAllMessage();
	}

	private void RegisterAllMessage()
    {       
        vp_GlobalEvent<GameDefine.MessageType, System.Object>.Register( "GlobalMessageType", EventMessageHandle );
        vp_TargetEvent<GameDefine.MessageType, System.Object>.Register( gameObject, "TargetMessageType", EventMessageHandle );
    }

    void OnDestroy()
    {
        UnRegisterAllMessage();
    }

    private void UnRegisterAllMessage()
    {
        vp_GlobalEvent<GameDefine.MessageType, System.Object>.Unregister( "GlobalMessageType", EventMessageHandle );
        vp_TargetEvent<GameDefine.MessageType, System.Object>.Unregister( gameObject, "TargetMessageType", EventMessageHandle );        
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
        // Distance travelled is measured from the position at Start.
        m_Orgpos = m_transform.position;
        return true;
    }

	private void EventMessageHandle(GameDefine.MessageType _msgType, System.Object _arg)
    {
        switch(_msgType)
        {
        case GameDefine.MessageType.MSG_INITDAMAGEDATA:
				{
					// A wrong argument type throws InvalidCastException here. A null argument
					// still fires the bullet, but DoDamage then logs and deals no damage.
					m_skillInfo = (SkillInfo)_arg;
					if(m_skillInfo == null)
					{
						Debug.Log("MSG_INITDAMAGEDATA m_skillInfo is null");
					}
					m_IsFire = true;
				if (m_effect != null)
				{
					  m_effect.SetActive(true);
				  }
				}
				break;
		case GameDefine.MessageType.MSG_SPLITDESTORY:
                {
                    RemoveSelf(); 
                }
                break;

        }
    }
    
	// Update is called once per frame
	void Update () 
	{
		if(m_IsFire)
		{		
			m_transform.position += m_transform.forward*m_Speed;	
			// At 0.75 units per frame, the 100-unit limit is passed after about 134 frames.
			if(Vector3.Distance(m_Orgpos,m_transform.position) > 100 )
			{
				RemoveSelf();
			}
		}
	}

	void OnTriggerEnter(Collider other)
	{
        GameObject go = ColliderCache.Instance.GetRootDamages(other.gameObject);
		if(go != null)
        {
            // Roots without an EnemyModel are ignored, and the bullet keeps flying.
            EnemyModel enemyModel = go.GetComponent<EnemyModel>();
            if (enemyModel != null)
            {
                DoDamage(go.transform);
                RemoveSelf();
            }
        }
	}
	public void DoDamage(Transform _target)
	{
		if(m_skillInfo == null)
		{
			Debug.Log("DoDamage m_skillInfo is null !");
			return;
		}
		// Only colliders on the Enemy layer are hit by the area attack.
		int mask =( 1 << Layers.Enemy );
		DamageInfo.DamageType _type = DamageInfo.DamageType.PlayerExplosion;
		// The bullet's own transform is passed both as the source and as the attacker, with the
		// skill damage truncated to int.
		DamageInfo damage = new DamageInfo( transform, _type, transform, (int)m_skillInfo.m_skill_damage );
		BattleUtil.AttackOneScope( damage, m_skillInfo.m_damage_scale, mask, 0.01f );
		AudioMusicManager.PlayEffectByID(m_skillInfo.mres_Hit_body_sound);
	}

	void RemoveSelf()
    {
        Destroy(gameObject);
    }

}

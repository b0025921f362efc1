/*
 * Drives a parachuted supply crate. After init places it, Update slides it toward the terminal
 * point, then cross-fades the parachute Animator to "shrink". It returns itself to ResoucesLoading
 * once that state has played through. A DROP_PROPS_REWARD event on this gameObject also starts the
 * shrink, opens the weapon display UI and broadcasts m_GiveNumber.
 */
using UnityEngine;

public class sceneSupplies : MonoBehaviour 
{
	public enum SupplyType
	{
		Weaponsbox =0,
		Propsbox =1,
	};

	private GameObject m_Weaponsbox;
	private GameObject m_Propsbox;
	private Animator m_ParachuteAnimation;

	private float m_moveSpeed = 3;
	private Vector3 m_TerminalPoint;
	private bool m_destruction;
	private string m_GiveNumber = "1106040|7";

	void Awake()
	{
		m_Weaponsbox = transform.Find("Weaponsbox").gameObject;
		m_Propsbox = transform.Find("Propsbox").gameObject;
		m_ParachuteAnimation = transform.Find("Parachute").GetComponent<Animator>();
		// Until init sets a real target, the crate counts as already arrived, so the first Update
		// would start the shrink at once.
		m_TerminalPoint = transform.position;
		vp_TargetEvent.Register ( gameObject , EventName.DROP_PROPS_REWARD, DistributionRewards );
	}
	void OnDestroy()
	{
		vp_TargetEvent.Unregister ( gameObject , EventName.DROP_PROPS_REWARD, DistributionRewards );
	}
	void Update () 
	{
		// Movement stops within 0.2 units of the target and does not snap onto it. At 3 units per
		// second a 6-unit drop takes about 2 seconds.
		if(Vector3.Distance(transform.position , m_TerminalPoint) > 0.2f)
		{
			transform.position = Vector3.MoveTowards( transform.position, m_TerminalPoint, m_moveSpeed * Time.deltaTime);
		}else if(!m_destruction)
		{
			m_destruction = true;
			m_ParachuteAnimation.CrossFade ("Base Layer.shrink",0.1f);
		}
		AnimatorStateInfo stateInfo = m_ParachuteAnimation.GetCurrentAnimatorStateInfo(0);
		if(stateInfo.IsName("shrink"))
		{
			// normalizedTime above 1 means the shrink clip has completed one full pass.
			if(m_ParachuteAnimation.GetCurrentAnimatorStateInfo(0).normalizedTime > 1.0f)
			{
                ResoucesLoading.Instance.Remove(transform);	
			}
		}
	}

	public void init (Vector3 strpos, Vector3 endpos, SupplyType supplyType, string Number)
	{
		transform.position = strpos;
		m_TerminalPoint = endpos;
		switch (supplyType)
		{
			case SupplyType.Weaponsbox:
			  {
					m_Weaponsbox.SetActive(true);
					m_Propsbox.SetActive(false);
				// Only a weapon box takes the new reward string. A props box keeps whatever
				// m_GiveNumber already held.
				m_GiveNumber = Number;
			  }
			  break;
			case SupplyType.Propsbox:
			  {
					m_Weaponsbox.SetActive(false);
					m_Propsbox.SetActive(true);
			  }
			break;
		}
	}

	private void DistributionRewards()
	{
		m_ParachuteAnimation.CrossFade ("Base Layer.shrink",0.1f);
		//打开UI
		PopUiManager.GetInstance().ShowPopUI(PopUiManager.EN_PopType.e_WeaponShowBoard, true);
		//发送武器信息
		vp_GlobalEvent<string>.Send(EventName.WEAPON_SHOW, m_GiveNumber);
	}
}

/*
 * Throws a grenade. OnStart creates an enemy grenade at the right hand and initializes it with the
 * hand, the explosion damage type, the first pvp item and the model. OnUpdate reads the target
 * from the shared "m_rpg_target", sends the grenade alert events and plays the throw animation. A
 * throw happens only when that target is not Vector3.zero; the throw lowers the grenade count in
 * both the blackboard and PvpRoleData.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;


namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
	/// <summary>
	/// 扔手雷
	/// </summary>
	[TaskCategory("Enemy/PVP")]
	public class AcPvpThrowGrenade : Action 
	{
		Animator 	m_animator;
		Vector3 	m_target;
		
		EnemyModel	m_enemyModel;
		Transform	m_rhand;
		
		Grenades	m_gren;
		
		SharedInt m_index;
		
		public override void OnAwake()
		{
			m_enemyModel = this.GetComponent<EnemyModel>();
			m_animator = m_enemyModel.Animator;
			m_rhand = m_enemyModel.Rhand.transform;
		}

		public override void OnStart()
		{
			GameObject gren = ResoucesLoading.Instance.Instantiate(ResoucesLoading.ENEMYGRENADE, m_rhand.position, Quaternion.Euler(0, 0, 0));
			
			m_gren = gren.GetComponent<Grenades>();

            m_gren.initGrenades(m_rhand.gameObject, DamageInfo.DamageType.EnemyExplosion,m_enemyModel.pvp_items[0], m_enemyModel);
		}

		public override TaskStatus OnUpdate()
		{
			ScanForTarget();			//提取目标位置
			DoAttack();					//瞄准并攻击
			
			return TaskStatus.Success;
		}
		
		void ScanForTarget()
		{
			m_target = (Owner.GetVariable("m_rpg_target") as SharedVector3).Value;
		}
		
		void DoAttack()
		{
			vp_GlobalEvent.Send(EventName.GRENDALERT);
			vp_TargetEvent<int>.Send(m_enemyModel.m_namep, EventName.RPGANDGRENDALERT, 30, vp_TargetEventOptions.DontRequireReceiver);
			
			m_animator.CrossFade("BaseLayer.FireGrenade", 0.1f);
			
			// A zero target means no throw: the animation still plays but no grenades are used.
			if(m_target != Vector3.zero)
			{
				SharedInt grenadeCount = Owner.GetVariable("m_grenadeCount") as SharedInt;
                // The blackboard count and PvpRoleData.m_grenadeCount are each lowered by one so
                // the two stay in step.
                Owner.SetVariableValue("m_grenadeCount", grenadeCount.Value - 1);

                m_enemyModel.PvpRoleData.m_grenadeCount -= 1;
                if (FunctionSwitch.m_isDebug)
                {
                    vp_GlobalEvent<PvpRoleData>.Send(EventName.REFRESH_PVP_DEBUG, m_enemyModel.PvpRoleData);
                }

				m_gren.ThrowGrenades(m_target);
				
				m_index = Owner.GetVariable("m_rpg_target_index") as SharedInt;
			}
		}
	}
}

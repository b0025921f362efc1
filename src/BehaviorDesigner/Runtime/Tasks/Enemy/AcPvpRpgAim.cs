/*
 * Each update stores a new random aim offset between -0.3 and 0.3 in "m_r_aim", cross-fades to the
 * right-side standing RPG aim animation over 0.1 seconds, and succeeds.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
	/// <summary>
	/// rpg瞄准
	/// </summary>
	[TaskCategory("Enemy/PVP")]
	public class AcPvpRpgAim : Action 
	{
		EnemyModel 	m_enemyModel;
		Animator 	m_animator;
		
		public override void OnAwake()
		{
			m_enemyModel = this.GetComponent<EnemyModel>();
			m_animator = m_enemyModel.Animator;
		}
		
		public override TaskStatus OnUpdate()
		{
            Owner.SetVariableValue("m_r_aim", UnityEngine.Random.Range(-0.3f, 0.3f));

			RpgAim();

			return TaskStatus.Success;
		}
		
		void RpgAim()
		{
            m_animator.CrossFade("BaseLayer.aim_stand_RPG_right", 0.1f);
		}
		
	}
}

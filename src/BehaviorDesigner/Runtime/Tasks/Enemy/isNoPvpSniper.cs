/*
 * Fails when the model's weapon wpn_type is 2 and succeeds for every other value, checking this on
 * every update.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
	/// <summary>
	/// 狙击枪
	/// </summary>
	[TaskCategory("Enemy/PVP")]
	public class isNoPvpSniper : Conditional 
	{
		EnemyModel m_enemyModel;
		
		public override void OnAwake()
		{
			m_enemyModel = this.GetComponent<EnemyModel>();
		}
		
		public override TaskStatus OnUpdate()
		{
			if(m_enemyModel.WeaponData.wpn_type == 2)
			{
				return TaskStatus.Failure;
			}
			return TaskStatus.Success;
		}
	}
}

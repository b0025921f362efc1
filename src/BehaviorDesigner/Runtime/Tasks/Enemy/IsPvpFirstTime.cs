/*
 * Succeeds while PvpRoleData.m_isFirst is set and fails otherwise, reading the flag on every
 * update without changing anything.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
	/// <summary>
	/// 第一次，出生在自家入口
	/// </summary>
	[TaskCategory("Enemy/PVP")]
	public class IsPvpFirstTime : Conditional 
	{
		EnemyModel m_enemyModel;
		
		public override void OnAwake()
		{
			m_enemyModel = this.GetComponent<EnemyModel>();
		}
		
		public override TaskStatus OnUpdate()
		{
			return m_enemyModel.PvpRoleData.m_isFirst ? TaskStatus.Success : TaskStatus.Failure;
		}
	}
}

/*
 * Caches the EnemyModel on awake, but its update does nothing except return Success, so in a tree
 * it always passes.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
	/// <summary>
	/// 复活
	/// </summary>
	[TaskCategory("Enemy/PVP")]
	public class AcPvpRevive : Action 
	{
		EnemyModel m_enemyModel;

		public override void OnAwake()
		{
			m_enemyModel = this.GetComponent<EnemyModel>();
		}
		
		public override TaskStatus OnUpdate()
		{
			return TaskStatus.Success;
		}
	}
}

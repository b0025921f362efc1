/*
 * Casts the serialized integer m_status, which defaults to 1, to EnemyModel.E_ENEMY_STATE and
 * assigns it to the model's State on every update. The value is not range-checked.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
	[TaskCategory("Enemy")]
	internal class SetActorStatus:Action 
	{
		private EnemyModel m_enemy;

		[SerializeField] private int m_status = 1;

		public override void OnAwake()
		{
			this.m_enemy = base.GetComponent<EnemyModel>();
		}
		
		public override TaskStatus OnUpdate()
		{
			this.m_enemy.State = (EnemyModel.E_ENEMY_STATE)this.m_status;
			return TaskStatus.Success;
		}
	}
}

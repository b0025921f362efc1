/*
 * Writes the AIActType chosen in the inspector into the shared "m_ActType" on every update and
 * succeeds.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
	/// <summary>
	/// 设置联通状态
	/// </summary>
	[TaskCategory("Enemy")]
	public class SetActState : Action 
	{
		[SerializeField] private GameDefine.AIActType m_ActStatus;

		public override TaskStatus OnUpdate()
		{
            Owner.SetVariableValue("m_ActType", m_ActStatus);
			
			return TaskStatus.Success;
		}
	}
}

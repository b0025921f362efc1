/*
 * Teleports the agent to the shared "m_nextTarget" position and resets its rotation to zero,
 * succeeding at once.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
	/// <summary>
	/// 复活位置
	/// </summary>
	[TaskCategory("Enemy/PVP")]
	public class AcPvpRevivePos : Action 
	{
		Transform m_transform;
		
		SharedVector3 m_nextTarget;

		public override void OnAwake()
		{
			m_transform = this.transform;
			
			m_nextTarget = Owner.GetVariable("m_nextTarget") as SharedVector3;
		}
		
		public override TaskStatus OnUpdate()
		{
			m_transform.position = m_nextTarget.Value;
			m_transform.eulerAngles = Vector3.zero;
			
			return TaskStatus.Success;
		}
	}
}

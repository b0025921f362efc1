/*
 * Works as a one-shot latch on the shared "m_alert": the first call sets it and succeeds, and
 * every later call fails while it stays true, so the branches behind it run only on entering
 * alert.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
	/// <summary>
	/// 设置进入警报状态
	/// </summary>
	[TaskCategory("Enemy")]
	public class SetAcAlert : Action 
	{
		public override TaskStatus OnUpdate()
		{
			TaskStatus status = TaskStatus.Success;
			
			SharedBool alert = Owner.GetVariable("m_alert") as SharedBool;
			if(alert.Value)
			{
				status = TaskStatus.Failure;
			}
			else 
			{
				Owner.SetVariableValue("m_alert", true);
			}
			
			return status;
		}
	}
}

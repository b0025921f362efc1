/*
 * Succeeds once Time.time passes the shared "m_reviveTime", then resets it to 0 so
 * SetReviveTimeBegin can start a new timer. A value of 0 already counts as passed.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
	[TaskCategory("Enemy/PVP")]
	public class IsReviveTimeOver : Conditional 
	{
		public override TaskStatus OnUpdate()
		{
			SharedFloat reviveTime = Owner.GetVariable("m_reviveTime") as SharedFloat;
			if(Time.time > reviveTime.Value)
			{
				Owner.SetVariableValue("m_reviveTime", 0f);
				return TaskStatus.Success;
			}
			
			return TaskStatus.Failure;
		}
	}
}

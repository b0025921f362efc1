/*
 * Starts the revive timer: when "m_reviveTime" is 0 or less it is set to Time.time plus m_aniTime
 * (for example, 12 + 3 = 15) and the task succeeds. While a timer is set, the task fails.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
	[TaskCategory("Enemy/PVP")]
	public class SetReviveTimeBegin : Action 
	{
		public float m_aniTime = 0f;

		public override TaskStatus OnUpdate()
		{
			SharedFloat reviveTime = Owner.GetVariable("m_reviveTime") as SharedFloat;
			if(reviveTime.Value <= 0)
			{
				Owner.SetVariableValue("m_reviveTime", Time.time + m_aniTime);

				return TaskStatus.Success;
			}
			return TaskStatus.Failure;
		}
	}
}

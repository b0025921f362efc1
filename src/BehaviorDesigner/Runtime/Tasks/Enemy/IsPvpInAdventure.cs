/*
 * Succeeds only when GameModeManager.Instance.IsAdPvpMode() returns true, and fails otherwise.
 */
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
	/// <summary>
	/// 冒险模式PVP
	/// </summary>
	[TaskCategory("Enemy/PVP")]
    public class IsPvpInAdventure : Conditional 
	{
		public override TaskStatus OnUpdate()
		{
			return GameModeManager.Instance.IsAdPvpMode() ? TaskStatus.Success : TaskStatus.Failure;
		}
	}
}

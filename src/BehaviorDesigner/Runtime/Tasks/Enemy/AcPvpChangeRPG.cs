/*
 * Switches the right-hand weapon: the PvpGun shows only when m_changeRPG is false and the RPGGun
 * only when it is true, unless the shared "m_reviving" flag is set, in which case the RPG is
 * destroyed instead. The task always succeeds.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
	/// <summary>
	/// 切换火箭炮
	/// </summary>
	[TaskCategory("Enemy/PVP")]
	public class AcPvpChangeRPG : Action 
	{
		EnemyModel m_enemyModel;

		/// <summary>
		/// True selects the RPG and false selects the regular gun.
		/// </summary>
		public bool m_changeRPG = false;

		public override void OnAwake()
		{
			m_enemyModel = this.GetComponent<EnemyModel>();
		}
		
		public override TaskStatus OnUpdate()
		{
            GameObject rHand = m_enemyModel.transform.GetComponentInChildren<RightHand>().gameObject;

            // Every child of the hand is reactivated first, because GetComponentInChildren by
            // default finds components only on active objects, so a hidden gun would not be found
            // below.
            for (int i = 0; i < rHand.transform.childCount; i++)
            {
                if (!rHand.transform.GetChild(i).gameObject.activeSelf)
                {
                    rHand.transform.GetChild(i).gameObject.SetActive(true);
                }
            }

            GameObject pvpGun = rHand.transform.GetComponentInChildren<PvpGun>().gameObject;

            pvpGun.SetActive(!m_changeRPG);

            RPGGun rpgGun = rHand.transform.GetComponentInChildren<RPGGun>();

            SharedBool reviving = Owner.GetVariable("m_reviving") as SharedBool;
            if (reviving.Value)
            {
                if (rpgGun != null)
                {
                    rpgGun.RPGDestoryByCustom();
                }
            }
            else if (rpgGun != null)
            {
                rpgGun.gameObject.SetActive(m_changeRPG);
            }

			return TaskStatus.Success;
		}
	}
}

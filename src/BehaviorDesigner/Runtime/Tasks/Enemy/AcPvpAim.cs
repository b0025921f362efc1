/*
 * Each start, asks GameModeManager for an enemy target for this model's team and stores it in the
 * shared "m_aimTarget" variable. Each update writes a new random offset into "m_r_aim", sends an
 * alert event, cross-fades to the standing aim animation and turns toward the target. The laser
 * slot, muzzle flash and "m_r_aim" are cached only when the model has a LaserOwner, and
 * TurnToTarget turns them only when that slot exists.
 */
using UnityEngine;
using System;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
	/// <summary>
	/// 瞄准
	/// </summary>
	[TaskCategory("Enemy/PVP")]
	public class AcPvpAim : Action 
	{
		EnemyModel   m_enemyModel;
		Animator 	 m_animator;
		SharedTransform	m_target;
		Transform	m_head;

        Transform m_slot;
        Transform m_flashOwer;

        SharedFloat m_r_aim;
		
		public override void OnAwake()
		{
			m_enemyModel = this.GetComponent<EnemyModel>();
			m_animator = m_enemyModel.Animator;
			m_head = m_enemyModel.HitPoint.transform;

            if (m_enemyModel.LaserOwner)
            {
                m_slot = m_enemyModel.LaserOwner.transform;
                m_flashOwer = m_enemyModel.MuzzleFlashOwer.transform;

                m_r_aim = Owner.GetVariable("m_r_aim") as SharedFloat;
            }

			m_target = Owner.GetVariable("m_aimTarget") as SharedTransform;
		}

		public override void OnStart()
		{
			ScanForTarget();
		}

		public override TaskStatus OnUpdate()
		{
            Owner.SetVariableValue("m_r_aim", UnityEngine.Random.Range(-0.3f, 0.3f));

            PlayAim();
			TurnToTarget();

			return TaskStatus.Success;
		}

		void PlayAim()
		{
			vp_TargetEvent<int>.Send(m_enemyModel.m_namep, EventName.RPGANDGRENDALERT, 30, vp_TargetEventOptions.DontRequireReceiver);
			m_animator.CrossFade("BaseLayer.StandingAim", 0.1f);
		}

		void ScanForTarget()
		{
            m_target.Value = GameModeManager.Instance.GetEnemyTarget(1, m_enemyModel.PvpRoleData.m_team);
            Owner.SetVariableValue("m_aimTarget", m_target.Value);
		}

		void TurnToTarget()
		{
			if(m_target.Value != null)
			{
				// Lowers the look point by the height gap between head and root; for example, a
				// head 1.6 above the root means the body looks at a point 1.6 below the target.
				transform.LookAt(m_target.Value.position + Vector3.down * Mathf.Abs(m_head.position.y - transform.position.y));

                if(m_slot)
                {
                    // Shifts the laser aim sideways along world left by the random offset, which
                    // is in the range -0.3 to 0.3, while the muzzle flash aims straight at the
                    // target.
                    m_slot.LookAt(m_target.Value.position + Vector3.left * m_r_aim.Value);
                    m_flashOwer.LookAt(m_target.Value.position);
                }
			}
		}

	}
}

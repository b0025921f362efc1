/*
 * Lowers an enemy onto EnemyModel.targetDropPos under a pooled parachute. It reports Success once
 * the enemy has landed alive. On each tick it replays the landing animation. While the enemy is
 * above the target height, it spawns the parachute on the first tick and moves enemy and parachute
 * toward the target at m_dropSpeed units per second. At or below that height, it snaps the enemy
 * onto the target, stops the drop and hands the parachute back to ResoucesLoading.
 */
using System;
using UnityEngine;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    [TaskCategory("Enemy")]
    public class AcAirborne : Action
    {
        private EnemyModel m_enemyModel;
        private Animator m_animator;
        private Transform m_trans;
        private GameObject m_parachute;
        private float m_dropSpeed;
        private bool m_drop;
        /// <summary>
        /// Cleared after the first spawn and never set back in this task, so only the first descent
        /// after wake creates a parachute.
        /// </summary>
        private bool m_instantiatePrachute;
        private TaskStatus ret;

        public override void OnAwake()
        {
            this.m_enemyModel = base.GetComponent<EnemyModel>();
            this.m_animator = m_enemyModel.Animator;
            this.m_trans = m_enemyModel.transform;
            this.m_dropSpeed = 3.0f;
            this.m_drop = true;
            this.m_instantiatePrachute = true;
            ret = TaskStatus.Failure;
        }

        public override TaskStatus OnUpdate()
        {
            m_animator.CrossFade("Base Layer.landing", 0.1f);
            if (m_trans.position.y <= m_enemyModel.targetDropPos.y)
            {
                m_trans.position = m_enemyModel.targetDropPos;
                m_drop = false;
                // The activeSelf check means the parachute is handed to Remove only while it is
                // still active.
                if (m_parachute != null && m_parachute.activeSelf)
                {
                    ResoucesLoading.Instance.Remove(m_parachute.transform);
                }
            }
            else
            {
                if (m_instantiatePrachute)
                {
                    m_parachute = ResoucesLoading.Instance.Instantiate(ResoucesLoading.PARACHUTE, Vector3.zero, Quaternion.identity);
                    // The parachute starts 1.7 units above the enemy at half scale, and from then
                    // on both take the same MoveTowards step each frame.
                    m_parachute.transform.position = new Vector3(m_trans.position.x, m_trans.position.y + 1.7f, m_trans.position.z);
                    m_parachute.transform.localScale = Vector3.one * 0.5f;
                    m_parachute.GetComponent<Parachute>().id = m_enemyModel.ID;
                    m_instantiatePrachute = false;
                }
                if (m_drop)
                {
                    m_trans.position = Vector3.MoveTowards(transform.position, m_enemyModel.targetDropPos, m_dropSpeed * Time.deltaTime);
                    m_parachute.transform.position = Vector3.MoveTowards(m_parachute.transform.position, m_enemyModel.targetDropPos, m_dropSpeed * Time.deltaTime);
                }
            }

            // While falling, or if the enemy is dead on landing, ret keeps its previous value:
            // Failure from OnAwake, or Success if an earlier run landed, since nothing here resets
            // it.
            if (!m_drop && !m_enemyModel.dead)
            {
                ret = TaskStatus.Success;
            }
            return ret;
        }
    }

}

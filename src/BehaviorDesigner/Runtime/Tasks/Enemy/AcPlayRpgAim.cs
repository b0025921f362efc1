/*
 * Sets the rocket-launcher aiming pose. It stores a random m_r_aim between -0.3 and 0.3, blends
 * the base layer to RpgAimed and clears both DownMask layers. Unlike AcPlayAim, it never crouches
 * and never writes m_stand.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    [TaskCategory("Enemy")]
    public class AcPlayRpgAim : Action
    {
        private EnemyModel m_enemyModel;
        private Animator m_animator;
        public int m_rpg = 0;
        public bool fire;

        public override void OnAwake()
        {
            m_enemyModel = base.GetComponent<EnemyModel>();
            m_animator = m_enemyModel.Animator;
        }

        public override TaskStatus OnUpdate()
        {
            base.Owner.SetVariableValue("m_r_aim", UnityEngine.Random.Range(-0.3f, 0.3f));
            RpgAim();
            return TaskStatus.Success;
        }

        private void RpgAim()
        {
            m_animator.CrossFade("Base Layer.RpgAimed", 0.1f);
            m_animator.CrossFade("DownMask.Empty0", 0.1f);
            m_animator.CrossFade("DownMask2.Empty0", 0.1f);
        }
    }
}

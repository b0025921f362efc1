/*
 * Puts the enemy into an aiming pose. It stores a random m_r_aim offset in the tree, sends an
 * RPGANDGRENDALERT event to m_namep, and chooses standing or crouching aim. With fire set,
 * crouching is possible only when the next target's cover entry exists with layer Layers.Empty,
 * and then happens with probability shot_crouch; without fire, aim_crouch decides. The pose is
 * recorded in the shared m_stand (0 standing, 1 crouching), which AcChangeBullet reads.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    [TaskCategory("Enemy")]
    public class AcPlayAim : Action
    {
        private EnemyModel m_enemyModel;
        private Animator m_animator;
        public int m_rpg = 0;
        public bool fire;
        private SharedDicVec3 m_dicVec3;
        private SharedVector3 m_nextTarget;

        public override void OnAwake()
        {
            m_enemyModel = base.GetComponent<EnemyModel>();
            m_animator = m_enemyModel.Animator;
            m_dicVec3 = base.Owner.GetVariable("m_allTargetDic") as SharedDicVec3;
            m_nextTarget = base.Owner.GetVariable("m_nextTarget") as SharedVector3;
        }

        public override TaskStatus OnUpdate()
        {
            // m_r_aim is redrawn from -0.3 to 0.3 on every run.
            base.Owner.SetVariableValue("m_r_aim", UnityEngine.Random.Range(-0.3f, 0.3f));
            PlayAim();
            return TaskStatus.Success;
        }

        private void PlayAim()
        {
            vp_TargetEvent<int>.Send(m_enemyModel.m_namep, EventName.RPGANDGRENDALERT, 1, vp_TargetEventOptions.DontRequireReceiver);
            Blindage blindage;
            bool isExist = m_dicVec3.Value.TryGetValue(m_nextTarget.Value, out blindage);

            if (fire)
            {
                if (isExist && blindage.layer == Layers.Empty)
                {
                    float value = UnityEngine.Random.Range(0f, 1f);

                    // With shot_crouch 0.25, rolls below 0.25 crouch, so about one aim in four.
                    if (value < m_enemyModel.shot_crouch)
                    {
                        CrouchAim();
                    }
                    else
                    {
                        StandAim();
                    }
                }
                else
                {
                    StandAim();
                }
            }
            else
            {
                float value = UnityEngine.Random.Range(0f, 1f);

                if (value < m_enemyModel.aim_crouch)
                {
                    CrouchAim();
                }
                else
                {
                    StandAim();
                }
            }
        }

        void StandAim()
        {
            base.Owner.SetVariableValue("m_stand", 0);
            m_animator.CrossFade("Base Layer.StandingAimed", 0.1f);
            // Both DownMask layers are faded to their empty states so no earlier clip on them
            // stays over the aim.
            m_animator.CrossFade("DownMask.Empty0", 0.1f);
            m_animator.CrossFade("DownMask2.Empty0", 0.1f);
        }

        void CrouchAim()
        {
            base.Owner.SetVariableValue("m_stand", 1);
            m_animator.CrossFade("Base Layer.CrouchAimed", 0.1f);
            m_animator.CrossFade("DownMask.Empty0", 0.1f);
            m_animator.CrossFade("DownMask2.Empty0", 0.1f);
        }
    }
}

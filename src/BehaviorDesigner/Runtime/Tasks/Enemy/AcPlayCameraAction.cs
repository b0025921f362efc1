/*
 * Plays a camera animation clip on the given camera transform through CameraManager, then succeeds
 * at once. It passes prefabName only when it is set and non-empty, and null otherwise.
 */
using UnityEngine;
using BehaviorDesigner.Runtime;

namespace BehaviorDesigner.Runtime.Tasks.Enemy
{
    [TaskCategory("Enemy/Common")]
    public class AcPlayCameraAction : Action
    {
        [SerializeField]
        SharedString m_Clipname;
        [SerializeField]
        SharedTransform m_CameraTra;
        public SharedString prefabName;

        public override void OnAwake()
        {
        }

        public override TaskStatus OnUpdate()
        {
            // prefabName can be left unassigned, so a null SharedString is treated the same as an
            // empty name.
            if (prefabName == null || string.IsNullOrEmpty(prefabName.Value))
            {
                CameraManager.GetInstance().PlayCamAnimation(m_Clipname.Value, m_CameraTra.Value, null);
            }
            else
            {
                CameraManager.GetInstance().PlayCamAnimation(m_Clipname.Value, m_CameraTra.Value, prefabName.Value);

            }
            return TaskStatus.Success;
        }
    }
}

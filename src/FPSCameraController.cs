using UnityEngine;

/// <summary>
/// The battle camera. The screen shake (ShockScreenCtrl) runs in its LateUpdate and hands it an
/// offset for the frame, which is added to the camera's rest position.
/// </summary>
public class FPSCameraController : MonoBehaviour
{
    private Vector3 m_restPos;
    //这一帧的震屏偏移
    private Vector3 m_detlaPos = Vector3.zero;

    void Awake()
    {
        m_restPos = transform.localPosition;
    }

    void LateUpdate()
    {
        ShockScreenCtrl.Instance.Update();
        transform.localPosition = m_restPos + m_detlaPos;
        m_detlaPos = Vector3.zero;
    }

    public void AddDetlaPos(Vector3 _detlaPos)
    {
        m_detlaPos += _detlaPos;
    }

    //结束震屏, the camera back at its rest position
    public void EndDetlaShack()
    {
        m_detlaPos = Vector3.zero;
        transform.localPosition = m_restPos;
    }
}

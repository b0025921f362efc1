using UnityEngine;

/// <summary>
/// Plays the battle camera's animations.
/// </summary>
public class CameraManager
{
    private static CameraManager m_instance;

    public static CameraManager GetInstance()
    {
        if (m_instance == null)
        {
            m_instance = new CameraManager();
        }
        return m_instance;
    }

    //在相机上播放动画, with the named prefab (an effect) made at the camera when given
    public void PlayCamAnimation(string _clipName, Transform _camera, string _prefabName)
    {
        Animation animation = _camera.GetComponent<Animation>();
        if (animation != null)
        {
            animation.Play(_clipName);
        }
        if (!string.IsNullOrEmpty(_prefabName))
        {
            Object.Instantiate(Resources.Load(_prefabName), _camera.position, _camera.rotation);
        }
    }
}

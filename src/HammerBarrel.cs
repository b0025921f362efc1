/*
 * Publishes this object's transform as the barrel through the GET_BARREL global query while it
 * exists, and plays its Animation component on request through PlayerAni.
 */
using UnityEngine;

public class HammerBarrel : MonoBehaviour
{
    private Animation m_ani;

    void Awake()
    {
        m_ani = transform.GetComponent<Animation>();
        vp_GlobalEventReturn<Transform>.Register(EventName.GET_BARREL, GetBarrel);
    }

    void OnDestroy()
    {
        vp_GlobalEventReturn<Transform>.Unregister(EventName.GET_BARREL, GetBarrel);
    }

    Transform GetBarrel()
    {
        return transform;
    }

    public void PlayerAni()
    {
        m_ani.Play();
    }
}

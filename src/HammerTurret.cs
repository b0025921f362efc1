/*
 * Answers the GET_TURRET global query with this object's transform, registering on Awake and
 * unregistering on destroy.
 */
using UnityEngine;

public class HammerTurret : MonoBehaviour
{
    void Awake()
    {
        vp_GlobalEventReturn<Transform>.Register(EventName.GET_TURRET, GetTurret);
    }

    void OnDestroy()
    {
        vp_GlobalEventReturn<Transform>.Unregister(EventName.GET_TURRET, GetTurret);
    }

    Transform GetTurret()
    {
        return transform;
    }
}

using UnityEngine;

/// <summary>
/// A weak spot collider; it counts while its index is GlobalData.m_weakSpotIndex.
/// </summary>
public class WeakSpot : MonoBehaviour
{
    public int index;
}

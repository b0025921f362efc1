using UnityEngine;

/// <summary>
/// Marks the head collider: a hit here is a headshot.
/// </summary>
public class HitPoint : MonoBehaviour
{
}

using UnityEngine;

/// <summary>
/// Marks the right hand bone: the guns hang under it and grenades start from it.
/// </summary>
public class RightHand : MonoBehaviour
{
}

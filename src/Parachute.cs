using UnityEngine;

/// <summary>
/// The parachute of an airborne enemy, by the enemy's ID.
/// </summary>
public class Parachute : MonoBehaviour
{
    public int id;
}

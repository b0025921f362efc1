using UnityEngine;

/// <summary>
/// The player's component: what the player holds in battle.
/// </summary>
public class PlayerData : MonoBehaviour
{
    public WeaponData WeaponData = new WeaponData();
}

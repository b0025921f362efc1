using UnityEngine;

/// <summary>
/// A partner's gun: its bullets are PartnerBullet damage with this weapon's values.
/// </summary>
public class Cannon : MonoBehaviour
{
    public WeaponData WeaponData = new WeaponData();
}

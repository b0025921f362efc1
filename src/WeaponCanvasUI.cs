using UnityEngine;

/// <summary>
/// The weapon screen's root. Turn shows the weapon picked in the list.
/// </summary>
public class WeaponCanvasUI : MonoBehaviour
{
    public int m_curWeaponID = 0;

    public void Turn(int _weaponID, int _dir)
    {
        m_curWeaponID = _weaponID;
    }
}

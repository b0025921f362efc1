using UnityEngine;

/// <summary>
/// The weapon screen's root. Turn shows the weapon picked in the list.
/// </summary>
public class WeaponCanvasUI : MonoBehaviour
{
    public int m_curWeaponID = 0;
    //翻页方向, 0 when picked from the list
    public int m_turnDir = 0;

    public void Turn(int _weaponID, int _dir)
    {
        m_curWeaponID = _weaponID;
        m_turnDir = _dir;
    }
}

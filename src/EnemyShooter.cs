using UnityEngine;

/// <summary>
/// An enemy's gun muzzle: its shots start here and show the muzzle flash.
/// </summary>
public class EnemyShooter : MonoBehaviour
{
    public GameObject m_muzzleFlash;
    //本弹匣的第几发
    public int m_shotIndex;

    public void ShowEffect(int _shotIndex)
    {
        m_shotIndex = _shotIndex;
        if (m_muzzleFlash != null)
        {
            m_muzzleFlash.SetActive(true);
        }
    }
}

using UnityEngine;

/// <summary>
/// The player's component: what the player holds in battle.
/// </summary>
public class PlayerData : MonoBehaviour
{
    public WeaponData WeaponData = new WeaponData();

    //英雄数据
    public HeroData HeroData1
    {
        get { return PlayerDataManager.GetInstance().m_playerData; }
    }
}

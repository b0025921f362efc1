using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

//玩家的累计数据
public class GameData
{
    public int m_KillNum;
    public int m_HeadShootNum;
}

//英雄数据
public class HeroData
{
    public int hero_ID;
    public int hero_cur_level = 1;
    public float hero_Equip_combat_add;
}

//武器数据
public class WeaponData
{
    public int wpn_ID;
    public ObscuredInt wpn_type;
    public float Weapon_all_combat;
}

/// <summary>
/// The player's records.
/// </summary>
public class PlayerDataManager
{
    private static PlayerDataManager m_instance;

    public static PlayerDataManager GetInstance()
    {
        if (m_instance == null)
        {
            m_instance = new PlayerDataManager();
        }
        return m_instance;
    }

    public GameData P_gameData = SaveManager.Instance.LoadGameData();
    public HeroData m_playerData = new HeroData();
    public WeaponData[] m_weaponData = { new WeaponData(), new WeaponData(), new WeaponData() };

    public ObscuredInt GoldMoney
    {
        get { return PlayerPrefs.GetInt("GoldMoney", 0); }
        set { PlayerPrefs.SetInt("GoldMoney", value); }
    }

    public ObscuredInt Diamonds
    {
        get { return PlayerPrefs.GetInt("Diamonds", 0); }
    }

    //钻石变化
    public void DiamondsChange(int _num)
    {
        PlayerPrefs.SetInt("Diamonds", Diamonds + _num);
        vp_GlobalEvent.Send(EventName.PLAYERDATACHANGE);
    }
}

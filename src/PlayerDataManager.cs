/*
 * Holds the player's in-memory records in one lazily created manager: the hero, three weapon
 * records, the three equipped slots, the items taken into battle and the settings. Constructing it
 * loads the kill and headshot totals through SaveManager, so the first GetInstance call reads
 * PlayerPrefs. Gold and diamonds are not fields: their properties read PlayerPrefs on every
 * access. Within this class, diamonds change through DiamondsChange, which also records spending
 * and then sends change events.
 */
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
    public float hero_total_def;
    /// <summary>
    /// Returned as-is by GetHeroMaxHP; it stays 1000 until something sets it.
    /// </summary>
    public int hero_max_hp = 1000;
    //当前使用的武器和它的星级
    public int hero_cur_weaponID = 1101;
    /// <summary>
    /// Starts at 1, as EquipWeapon.m_weaponStar does.
    /// </summary>
    public int hero_cur_weaponStar = 1;

    public int GetHeroMaxHP()
    {
        return hero_max_hp;
    }

    //英雄的武器攻击加成, a share of the fire power
    public float hero_total_wpn;
}

//装备栏中的武器
public class EquipWeapon
{
    public int m_UniqueID;
    public int m_weaponID;
    public int m_weaponStar = 1;
}

//武器数据
public class WeaponData
{
    public int wpn_ID;
    public ObscuredInt wpn_type;
    public float Weapon_all_combat;
    //火力, 暴击率 (0 to 1), 暴击倍率, 爆头倍率, 弹匣
    public ObscuredFloat Weapon_fire_power;
    public ObscuredFloat Weapon_crit;
    /// <summary>
    /// Both multipliers default to 1, which leaves a value unchanged when it is multiplied.
    /// </summary>
    public ObscuredFloat Crit_damage = 1;
    public ObscuredFloat headshot_damage = 1;
    public ObscuredFloat Weapon_magazine_size;
    //射速 (shots a second), 精准 (0 to 1)
    public ObscuredFloat Weapon_fire_rate;
    public ObscuredFloat Weapon_accuracy;
    //准星扩散和回收的速度 (units a second), 扩散系数
    public ObscuredFloat increase_spped;
    public ObscuredFloat decrease_speed;
    public ObscuredFloat para_2;
    public string sound_reload;
    //装了特殊子弹
    public bool m_IsLoadSpecialBullet;
    public ItemData BulletItem;
}

//玩家设置
public class PlayerInfo
{
    //音效关闭
    public ObscuredBool m_IsEffectclose;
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

    /// <summary>
    /// Filled when the manager is constructed, so the saved kill and headshot totals are read on
    /// the first GetInstance call.
    /// </summary>
    public GameData P_gameData = SaveManager.Instance.LoadGameData();
    public HeroData m_playerData = new HeroData();
    /// <summary>
    /// Three entries, the same count as the equipped slots in P_weaponData.
    /// </summary>
    public WeaponData[] m_weaponData = { new WeaponData(), new WeaponData(), new WeaponData() };
    //装备的三把武器, slot 0 holds the first gun
    public EquipWeapon[] P_weaponData = { new EquipWeapon { m_UniqueID = 1, m_weaponID = 1101 }, new EquipWeapon(), new EquipWeapon() };
    //带进战斗的道具
    public ItemData[] P_itemData = new ItemData[0];
    public PlayerInfo P_playerinfo = new PlayerInfo();

    /// <summary>
    /// Returns the same object as m_playerData, so callers can still change its fields.
    /// </summary>
    public HeroData P_playerData
    {
        get { return m_playerData; }
    }

    //战斗结束了, and the player's state in it
    public bool m_IsGameOver;
    public GameDefine.E_GameState m_gameState;

    //战斗结束: no revive is left
    public void BattleOver()
    {
        m_IsGameOver = true;
        m_gameState = GameDefine.E_GameState.E_GameOver;
    }

    //装备栏各槽的武器id
    public int GetFirstWeaponIDs()
    {
        // Each getter reads one fixed index from 0 to 2, so P_weaponData must keep three entries.
        return P_weaponData[0].m_weaponID;
    }

    public int GetSecondWeaponIDs()
    {
        return P_weaponData[1].m_weaponID;
    }

    public int GetThirdWeaponIDs()
    {
        return P_weaponData[2].m_weaponID;
    }

    public ObscuredInt GoldMoney
    {
        // Uses the key "GoldMoney" and returns 0 when it was never saved; the int converts to and
        // from ObscuredInt implicitly.
        get { return PlayerPrefs.GetInt("GoldMoney", 0); }
        set { PlayerPrefs.SetInt("GoldMoney", value); }
    }

    public ObscuredInt Diamonds
    {
        // There is no setter, so DiamondsChange writes the "Diamonds" key directly.
        get { return PlayerPrefs.GetInt("Diamonds", 0); }
    }

    //钻石变化
    public void DiamondsChange(int _num)
    {
        // Only spending is counted: with _num -30, the saved CostDiamond grows by 30, because
        // LoadCostDiamond() - (-30) is used. A gain leaves CostDiamond as it is.
        if (_num < 0)
        {
            SaveManager.Instance.SaveCostDiamond(SaveManager.Instance.LoadCostDiamond() - _num);
        }
        // Reads the balance through Diamonds and writes back the sum, so 100 and -30 give 70. A
        // negative sum is stored as it is.
        PlayerPrefs.SetInt("Diamonds", Diamonds + _num);
        // Both events go out after the write, so listeners that read Diamonds see the new value.
        vp_GlobalEvent.Send(EventName.PLAYERDATACHANGE);
        vp_GlobalEvent.Send(EventName.CHANGE_DIAMOND);
    }
}

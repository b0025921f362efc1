using UnityEngine;

/// <summary>
/// The player's component: what the player holds in battle.
/// </summary>
public class PlayerData : MonoBehaviour
{
    public WeaponData WeaponData = new WeaponData();
    //这一关装备的武器: copies, so the stage may change them and the saved ones stay
    public EquipWeapon[] P_weapondata;
    //跑向的目标点, whether to stop there and the angles to turn to
    public Vector3 m_TargetPos;
    public bool m_ShouldStop;
    public Vector3 m_TarAngle;

    //英雄数据
    public HeroData HeroData1
    {
        get { return PlayerDataManager.GetInstance().m_playerData; }
    }

    //进战斗时的数据; the hero's own stays the manager's (HeroData1)
    public void initAll(HeroData _heroData, EquipWeapon[] _weaponData, ItemData[] _itemData)
    {
        P_weapondata = new EquipWeapon[_weaponData.Length];
        for (int i = 0; i < _weaponData.Length; i++)
        {
            P_weapondata[i] = new EquipWeapon { m_UniqueID = _weaponData[i].m_UniqueID, m_weaponID = _weaponData[i].m_weaponID, m_weaponStar = _weaponData[i].m_weaponStar };
        }
    }

    //换枪: the weapon's values at that star from its wpnConfig row; FireRate is a minute's
    //shots and Accuracy a percent
    public void ChangeWeaponByID(int _weaponID, int _star)
    {
        string id = WeaponStarManager.Instance.GetWeaponID(_weaponID + "_" + _star).ToString();
        WeaponData.wpn_ID = _weaponID;
        WeaponData.wpn_type = wpnConfig.Instance().getIntById(id, "wpn_type");
        WeaponData.Weapon_fire_power = wpnConfig.Instance().getFloatById(id, "Attack");
        WeaponData.Weapon_crit = wpnConfig.Instance().getFloatById(id, "Crit");
        WeaponData.Weapon_magazine_size = wpnConfig.Instance().getFloatById(id, "MagazineSize");
        WeaponData.Weapon_fire_rate = wpnConfig.Instance().getFloatById(id, "FireRate") / 60;
        WeaponData.Weapon_accuracy = wpnConfig.Instance().getFloatById(id, "Accuracy") / 100;
        WeaponData.increase_spped = wpnConfig.Instance().getFloatById(id, "increase_spped");
        WeaponData.decrease_speed = wpnConfig.Instance().getFloatById(id, "decrease_speed");
        WeaponData.para_2 = wpnConfig.Instance().getFloatById(id, "para_2");
    }

    //结算: the level's figures are kept for its info board
    public void DataGameOver()
    {
        GameStatistics.SaveLevelData(GlobalLevelData.Instance.levelNum);
    }
}

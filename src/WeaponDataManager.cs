using System.Collections.Generic;

//武器数值
public class ST_WEAPON
{
    public float Attack;
    //穿透, 暴击 (0 to 1), 射速, 弹匣, 换弹, 精准, 后坐力
    public float Penetrate;
    public float Crit;
    public float FireRate;
    public float MagazineSize;
    public float ReloadSpeed;
    public float Accuracy;
    public float Recoil;
}

//武器配件
public class WeaponParts
{
    public int m_gunLevel;
}

/// <summary>
/// Weapon values by "weaponId_star" from wpnConfig, and the parts fitted to each weapon.
/// </summary>
public class WeaponDataManager
{
    public static WeaponDataManager instance = new WeaponDataManager();

    //武器类型页数, 0 rifle, 1 sniper, 2 machine gun, 3 the page not open yet
    public const int WEAPON_TYPE_NUM = 4;
    //显示全部武器
    public bool m_showAllWeapon = false;
    public int m_currentWeaponType = 0;
    public int m_currentWeaponIndex = 0;

    private Dictionary<int, WeaponParts> m_parts = new Dictionary<int, WeaponParts>();

    public WeaponParts GetParts(int _weaponId)
    {
        WeaponParts parts;
        if (!m_parts.TryGetValue(_weaponId, out parts))
        {
            parts = new WeaponParts();
            m_parts[_weaponId] = parts;
        }
        return parts;
    }

    //key is "weaponId_star"; its wpnConfig row is WeaponStarManager's id for it
    public ST_WEAPON GetWeaponData(string _key)
    {
        string id = WeaponStarManager.Instance.GetWeaponID(_key).ToString();
        ST_WEAPON data = new ST_WEAPON();
        data.Attack = wpnConfig.Instance().getFloatById(id, "Attack");
        data.Penetrate = wpnConfig.Instance().getFloatById(id, "Penetrate");
        data.Crit = wpnConfig.Instance().getFloatById(id, "Crit");
        data.FireRate = wpnConfig.Instance().getFloatById(id, "FireRate");
        data.MagazineSize = wpnConfig.Instance().getFloatById(id, "MagazineSize");
        data.ReloadSpeed = wpnConfig.Instance().getFloatById(id, "ReloadSpeed");
        data.Accuracy = wpnConfig.Instance().getFloatById(id, "Accuracy");
        data.Recoil = wpnConfig.Instance().getFloatById(id, "Recoil");
        return data;
    }

    //能否升星: key is "weaponId_star", below the weapon's highest star
    public bool IsWeaponUp(string _key)
    {
        string[] parts = _key.Split('_');
        return int.Parse(parts[1]) < wpnConfig.Instance().getIntById(parts[0], "highest_star");
    }

    //这类武器有可升星的, _type is wpn_type - 1
    public bool IsWeaponTypeUp(int _type)
    {
        foreach (GunData gun in GunDataManager.Instance.m_guns)
        {
            if (wpnConfig.Instance().getIntById(gun.WeaponID.ToString(), "wpn_type") == _type + 1 && IsWeaponUp(gun.WeaponID + "_" + gun.WeaponStar))
            {
                return true;
            }
        }
        return false;
    }

    //切换武器类型, the list starts from its first weapon
    public void weponChangeType(int _type)
    {
        m_currentWeaponType = _type;
        m_currentWeaponIndex = 0;
        vp_GlobalEvent.Send(EventName.WEAPONTYPECHANGE);
    }

    public void weaponGotoIndex(int _index)
    {
        m_currentWeaponIndex = _index;
    }
}

using System.Collections.Generic;

//武器数值
public class ST_WEAPON
{
    public float Attack;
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

    //key is "weaponId_star"; its wpnConfig row id is weaponId*1000 + star*10
    public ST_WEAPON GetWeaponData(string _key)
    {
        string[] parts = _key.Split('_');
        string id = (int.Parse(parts[0]) * 1000 + int.Parse(parts[1]) * 10).ToString();
        ST_WEAPON data = new ST_WEAPON();
        data.Attack = wpnConfig.Instance().getFloatById(id, "Attack");
        return data;
    }
}

using System.Collections.Generic;

//玩家拥有的枪
public class GunData
{
    public int UniqueID;
    public int WeaponID;
    public int WeaponStar = 1;
}

/// <summary>
/// The guns the player owns, by their unique id.
/// </summary>
public class GunDataManager
{
    private static GunDataManager m_instance;

    public static GunDataManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GunDataManager();
            }
            return m_instance;
        }
    }

    public List<GunData> m_guns = new List<GunData> { new GunData { UniqueID = 1, WeaponID = 1101 } };

    public GunData QueryGun(int _uniqueId)
    {
        return m_guns.Find(g => g.UniqueID == _uniqueId);
    }

    public GunData GetGunDataByWeaponID(int _weaponID)
    {
        return m_guns.Find(g => g.WeaponID == _weaponID);
    }

    //拥有几把同款枪; _weaponID is a star id, weaponId*1000 + star*10
    public int GetSameGun(int _weaponID)
    {
        return m_guns.FindAll(g => g.WeaponID == _weaponID / 1000).Count;
    }
}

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
}

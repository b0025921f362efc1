/// <summary>
/// Weapon ids by star: the wpnConfig row of a weapon at a star.
/// </summary>
public class WeaponStarManager
{
    private static WeaponStarManager m_instance;

    public static WeaponStarManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new WeaponStarManager();
            }
            return m_instance;
        }
    }

    //key is "weaponId_star", e.g. "1101_5" gives 1101050
    public int GetWeaponID(string _key)
    {
        string[] parts = _key.Split('_');
        return int.Parse(parts[0]) * 1000 + int.Parse(parts[1]) * 10;
    }
}

/// <summary>
/// 武器信息: a weapon at its star, as the star-up board shows it.
/// </summary>
public class WeaponInif
{
    public int m_ID;
    public string m_Name;
    public int m_StarNum;
    //当前星级的数值
    public ST_WEAPON m_curdata = new ST_WEAPON();
    //最后一次查询的星级数值
    public ST_WEAPON m_maxData = new ST_WEAPON();

    //key is "weaponId_star"
    public void setWeaponNextStarData(string _cfgName)
    {
        m_maxData = WeaponDataManager.instance.GetWeaponData(_cfgName);
    }
}

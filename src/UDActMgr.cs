using System.Collections.Generic;

//活动统计类型
public enum EN_CDTYPE
{
    KillEnemy,
    HeadShoot,
    Grenade,
    CureBag,
}

/// <summary>
/// The activities the server opens, and the battle counts they collect.
/// </summary>
public class UDActMgr
{
    private static UDActMgr m_instance;

    public static UDActMgr Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new UDActMgr();
            }
            return m_instance;
        }
    }

    public Dictionary<EN_CDTYPE, int> m_statistics = new Dictionary<EN_CDTYPE, int>();

    public void StatisticsData(EN_CDTYPE _type, int _num)
    {
        int count;
        m_statistics.TryGetValue(_type, out count);
        m_statistics[_type] = count + _num;
    }
}

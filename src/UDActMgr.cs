using System;
using SimpleJSON;

//活动统计类型
public enum EN_CDTYPE
{
    KillEnemy,
    HeadShoot,
    Grenade,
    CureBag,
}

/// <summary>
/// The activities the server opens.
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

    //返利活动
    public UDAct m_rebateAct;
    public bool m_isOpenRebate;

    //返利活动 opens while Status is 1 and the server time is inside its window
    public void OpenRebate(JSONNode _node, DateTime _netTime)
    {
        m_rebateAct = new UDAct();
        m_rebateAct.m_status = _node["Status"].AsInt;
        m_rebateAct.m_beginTime = (string)_node["StartTime"];
        m_rebateAct.m_endTime = (string)_node["Deadline"];
        m_isOpenRebate = m_rebateAct.m_status == 1 && Convert.ToDateTime(m_rebateAct.m_beginTime) <= _netTime && _netTime <= Convert.ToDateTime(m_rebateAct.m_endTime);
    }

    public void StatisticsData(EN_CDTYPE _type, int _num)
    {
    }
}

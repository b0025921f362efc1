/*
 * Keeps the two PVP team kill counts as ObscuredInt statics. Each reported death is credited to
 * the opposing team, and every change sends CHANGE_PVP_COUNT so listeners can refresh.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class PVPGameStatistics
{
    static ObscuredInt m_playerTeamKillNum = 0;     //玩家队击杀数
    static ObscuredInt m_enemyTeamKillNum = 0;      //敌方队击杀数

    //增加队伍击杀数
    public static void addTeamKillNum(EnemyModel.E_PVP_TEAM _team)
    {
        // _team is the team of the unit that died: an Enemy death scores for the player team, and
        // a Player death scores for the enemy team.
        if (_team == EnemyModel.E_PVP_TEAM.Enemy)
        {
            m_playerTeamKillNum = m_playerTeamKillNum + 1;
        }
        else if (_team == EnemyModel.E_PVP_TEAM.Player)
        {
            m_enemyTeamKillNum = m_enemyTeamKillNum + 1;
        }
        vp_GlobalEvent.Send(EventName.CHANGE_PVP_COUNT);
    }

    //获取队伍击杀数
    public static ObscuredInt GetTeamKillNum(EnemyModel.E_PVP_TEAM _team)
    {
        // Here _team names the team whose score is wanted, so Enemy returns the enemy team's
        // count.
        if (_team == EnemyModel.E_PVP_TEAM.Enemy)
        {
            return m_enemyTeamKillNum;
        }
        else if (_team == EnemyModel.E_PVP_TEAM.Player)
        {
            return m_playerTeamKillNum;
        }
        return 0;
    }

    public static void ClearData()
    {
        m_enemyTeamKillNum = 0;
        m_playerTeamKillNum = 0;
    }

    //主要是引导使用的
    public static void addTeamKillNumDebug(ObscuredInt _num)
    {
        // Adds any amount to the player team only, with no team check.
        m_playerTeamKillNum = m_playerTeamKillNum + _num;
        vp_GlobalEvent.Send(EventName.CHANGE_PVP_COUNT);
    }
}

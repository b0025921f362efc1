/*
 * Provides debug actions that force a win or a loss in the current mode, plus a listener for
 * GlobalMessageType messages. Awake registers EventMessageHandle and OnDestroy unregisters it, so
 * the handler stays tied to the component's lifetime. VictorNow and FailNow check vehicle mode
 * first, then PvP, and otherwise send an ACTIONEVENT for victory or death.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System;


public class DebugManager : MonoBehaviour
{
    #region Init
    // Use this for initialization
    void Awake()
    {
        RegisterAllMessage();
    }
    //注册消息
    private void RegisterAllMessage()
    {
        vp_GlobalEvent<GameDefine.MessageType, object>.Register("GlobalMessageType", EventMessageHandle);
    }

    //销毁
    void OnDestroy()
    {
        UnRegisterAllMessage();
    }
    //注销消息
    private void UnRegisterAllMessage()
    {
        vp_GlobalEvent<GameDefine.MessageType, object>.Unregister("GlobalMessageType", EventMessageHandle);

    }
    void Start()
    {
        if (!Init())
        {
            Debugger.LogWarning("Init failed !");
        }
    }
    //初始化数据
    bool Init()
    {
        return true;
    }
    #endregion

    #region EventHandler
    //事件响应
    private void EventMessageHandle(GameDefine.MessageType _msgType, System.Object _arg)
    {
        switch (_msgType)
        {
            case GameDefine.MessageType.E_PlayerDead:
                break;
            default:
                break;
        }
    }
    #endregion
    // Update is called once per frame
    void Update()
    {

    }

    public void VictorNow()
    {
        if (!GameModeManager.Instance.IsVehicleMode())
        {
            if (GlobalLevelData.Instance.CurModeType == EN_MODETYPE.E_PVP)
            {
                // Computes the kills still needed to reach the PVP_kill target for the current PvP
                // type. For example, a target of 20 with 7 team kills gives 13. That is added to
                // the first player-team entry's kills and the first enemy-team entry's deaths, and
                // passed to addTeamKillNumDebug.
                int left = PVP_mode.Instance().getIntById(((int)GlobalData.CurPvpType).ToString(), "PVP_kill") - (int)PVPGameStatistics.GetTeamKillNum(EnemyModel.E_PVP_TEAM.Player);
                PvpRoleData mydata = PVPData.Instance.PvpTeamDic[GameDefine.PVP_Define.PlayerTeam][0];
                mydata.m_kill += left;
                PvpRoleData enemydata = PVPData.Instance.PvpTeamDic[GameDefine.PVP_Define.EnemyTeam][0];
                enemydata.m_dead += left;
                PVPGameStatistics.addTeamKillNumDebug(left);
            }
            else
            {
                vp_GlobalEvent<GameDefine.ActionEvent, int>.Send(EventName.ACTIONEVENT, GameDefine.ActionEvent.Event_Victory, 11);
            }

        }
        else
        {
            // Vehicle mode skips all PvP bookkeeping and sends only VEHICLE_SUCCESS.
            vp_GlobalEvent.Send(EventName.VEHICLE_SUCCESS);
            
        }
    }

    public void FailNow()
    {
        if (!GameModeManager.Instance.IsVehicleMode())
        {
            if (GlobalLevelData.Instance.CurModeType == EN_MODETYPE.E_PVP)
            {
                PvpRoleData mydata = PVPData.Instance.PvpTeamDic[GameDefine.PVP_Define.PlayerTeam][0];
                // A forced loss in PvP adds one death to the first player-team entry. The
                // REFRESH_PVP_DEBUG update goes out only when FunctionSwitch.m_isDebug is on.
                mydata.m_dead += 1;
                if (FunctionSwitch.m_isDebug)
                {
                    vp_GlobalEvent<PvpRoleData>.Send(EventName.REFRESH_PVP_DEBUG, PVPData.Instance.PvpTeamDic[GameDefine.PVP_Define.PlayerTeam][0]);
                }
                PVPGameStatistics.addTeamKillNum(EnemyModel.E_PVP_TEAM.Player);
                //更新倒计时
                vp_GlobalEvent<float, bool, string>.Send(EventName.COUNTDOWNSTR, 3f, true, "复活时间");
                vp_GlobalEvent<GameDefine.ActionEvent, int>.Send(EventName.ACTIONEVENT, GameDefine.ActionEvent.Event_Dead, 11);
            }
            else
            {
                vp_GlobalEvent<GameDefine.ActionEvent, int>.Send(EventName.ACTIONEVENT, GameDefine.ActionEvent.Event_Dead, 11);
            }

        }
        else
        {
            // Vehicle mode sends only VEHICLE_FAIL.
            vp_GlobalEvent.Send(EventName.VEHICLE_FAIL);
        }
    }
}

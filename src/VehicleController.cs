/*
 * Runs the player side of a vehicle level. It prepares PlayerData with a fixed weapon, shows the
 * vehicle crosshair, serves PlayerData through GETPLAYERDATA and reacts to global level events.
 * NEWLEVEL picks a middle cover and writes its target into PlayerData; REACHTARGET arrives when
 * the player gets there, and the arrival is announced after a short delay. VEHICLE_SUCCESS and
 * VEHICLE_FAIL end the round, and the fail path allows up to five revive prompts before the fail
 * board. Awake needs a PlayerData component on this object, and Start needs a Player object with a
 * PlayerRootController.
 */
using UnityEngine;

/// <summary>
/// 角色运动控制模块
/// </summary>
public class VehicleController : MonoBehaviour
{
    #region 属性变量
    private PlayerData m_PlayerData;
    private NavMeshAgent agent;
    private CoversManager m_coversManager;//掩体管理脚本
    private FPSCameraController CameraController;
    private Transform m_vehicleCrossHair;

    private int runDir = 1;//角色运动方向

    private bool m_IsGameOver = false;

    private int m_DeadNum;

    private bool m_IsFirstTarget = true;//是否第一次到达
    private bool m_IsChangeCover = false;
    private bool IsRunToTarget;

    private int curIndex;//当前掩体索引
    private Vector3 m_relativePos = Vector3.zero;
    private Vector3 m_RotatetargettPosition = Vector3.zero;

    private CoversManager.CoverPointEntry m_Nextitem;//下一个掩体点
    #endregion

    #region 属性

    public int RunDir
    {
        get { return runDir; }
        // Also pushes the value to the covers manager, so both use the same direction.
        set { runDir = value; m_coversManager.RunDir = runDir; }
    }
    #endregion

    #region 接口函数
    void Awake()
    {
        GlobalData.CurAdvMode = GlobalLevelData.Instance.GetVehicleLevelMode(GlobalLevelData.Instance.levelNum);
        PlayerDataManager.GetInstance().m_IsGameOver = false;
        PlayerDataManager.GetInstance().m_gameState = GameDefine.E_GameState.E_GamePlay;
        if (m_PlayerData == null)
        {
            m_PlayerData = this.transform.GetComponent<PlayerData>();
        }

        m_PlayerData.initAll(PlayerDataManager.GetInstance().P_playerData, PlayerDataManager.GetInstance().P_weaponData, PlayerDataManager.GetInstance().P_itemData);

        // The level forces this weapon into slot 0 at star 1; ChangeWeaponByCurID restores the
        // hero's own weapon on success.
        int _weaponId = 1901040;
        m_PlayerData.P_weapondata[0].m_weaponID = _weaponId;
        m_PlayerData.P_weapondata[0].m_weaponStar = 1;
        ChangeWeaponByID(_weaponId, m_PlayerData.P_weapondata[0].m_weaponStar);

        m_coversManager = transform.GetComponent<CoversManager>();

        CameraController = GameObject.Find("Main Camera").GetComponent<FPSCameraController>();
        Transform _transform = BattleUIManager.Instance.JoyRoot;
        m_vehicleCrossHair = _transform.Find("Crosshair/VehicleCrosshair");
        m_vehicleCrossHair.gameObject.SetActive(true);

        // Registering in Awake lets other components, such as the drone and aim scripts, fetch
        // PlayerData through GETPLAYERDATA in their Start.
        RegisterAll();
    }

    void Start()
    {
        PlayerRootController _playerRoot = GameObject.Find("Player").GetComponent<PlayerRootController>();
        agent = _playerRoot.agent;
        m_DeadNum = 5;
    }

    void OnDestroy()
    {
        UnRegisterAll();
    }
    #endregion

    #region 相关方法
    private void RegisterAll()
    {
        vp_GlobalEventReturn<PlayerData>.Register(EventName.GETPLAYERDATA, GetPlayerData);
        vp_GlobalEvent.Register(EventName.REACHTARGET, EventReachTarget);
        vp_GlobalEvent.Register(EventName.NEWLEVEL, SetCovers);
        vp_GlobalEvent.Register(EventName.VEHICLE_SUCCESS, VehicleSuccess);
        vp_GlobalEvent.Register(EventName.VEHICLE_FAIL, VehicleFail);
    }

    private void UnRegisterAll()
    {
        vp_GlobalEventReturn<PlayerData>.Unregister(EventName.GETPLAYERDATA, GetPlayerData);
        vp_GlobalEvent.Unregister(EventName.REACHTARGET, EventReachTarget);
        vp_GlobalEvent.Unregister(EventName.NEWLEVEL, SetCovers);
        vp_GlobalEvent.Unregister(EventName.VEHICLE_SUCCESS, VehicleSuccess);
        vp_GlobalEvent.Unregister(EventName.VEHICLE_FAIL, VehicleFail);
    }

    /// <summary>
    /// 设置关卡Cover
    /// </summary>
    private void SetCovers()
    {
        // Pending delayed shock removals are cancelled and the shock is cleared immediately, so a
        // timer left over from an earlier wave cannot fire during the new one.
        TimerUtil.CancelAll("RemoveShock");
        RemoveShock();
        m_coversManager.AddSceneCovers();
        RunToCenterCover();
    }

    private void RemoveShock()
    {
        ShockScreenCtrl.Instance.RemoveShock(5001);
        CameraController.EndDetlaShack();
        BattleUIManager.Instance.SetTouchEnable(true);
        GuideSystem.Instance().DisableGuide();
    }

    /// <summary>
    /// 当前掩体初始化
    /// </summary>
    public void RunToCenterCover()
    {
        // The count comes from the CoversManager singleton, not the component fetched in Awake.
        // Example: 5 covers give 5/2 = 2, which the odd branch raises to 3; 4 covers give 2 plus a
        // random 0 or 1, so 2 or 3.
        int _coverCount = CoversManager.Instance.GetCoverCount(EnemyModel.E_PVP_TEAM.Player);
        int _remainder = _coverCount % 2;
        int _index = _coverCount / 2;

        if (_remainder == 0)
        {
            System.Random _random = new System.Random();
            _index += _random.Next(0, 2);
        }
        else
        {
            _index++;
        }

        // Resetting these makes the coming arrival count as the first one and lets RoleRunToTarget
        // proceed.
        m_IsFirstTarget = true;
        IsRunToTarget = false;
        curIndex = _index;

        RoleRunToTarget();
    }

    /// <summary>
    /// 角色朝目标掩体运动
    /// </summary>
    public void RoleRunToTarget()
    {
        m_IsChangeCover = true;

        if (m_IsChangeCover)
        {
            // While a run is in progress, further requests are ignored until REACHTARGET clears
            // the flag.
            if (IsRunToTarget)
            {
                return;
            }

            m_Nextitem = m_coversManager.getNextItem(RunDir, curIndex);
            // getNextItem may move the index, so the index is read back from the manager.
            curIndex = m_coversManager.curIndex;
            // The target sits in front of the cover by three quarters of its z scale: a scale of 2
            // puts it 1.5 units along the cover's forward from its Player point.
            m_PlayerData.m_TargetPos = m_Nextitem.GetPos("Player") + m_Nextitem.targetTransform.forward * 1.0f * m_Nextitem.targetTransform.localScale.z / 4f * 3;
            m_PlayerData.m_ShouldStop = m_Nextitem.ShouldStop;
            m_PlayerData.m_TarAngle = m_Nextitem.targetTransform.eulerAngles;

            // Within 1 unit of the target no run is flagged, so the next call is not blocked.
            if (Vector3.Distance(m_PlayerData.m_TargetPos, transform.position) > 1.0f)
            {
                IsRunToTarget = true;
            }
        }
    }

    /// <summary>
    /// 角色到达目标掩体时执行的逻辑
    /// </summary>
    private void EventReachTarget()
    {
        IsRunToTarget = false;
        TimerUtil.In(0.5f, RunStateRecover);
    }

    private void RunStateRecover()
    {
        m_IsChangeCover = false;
        // Only the first arrival after RunToCenterCover rotates toward the centre and sends
        // PLAYER_FIRST_ARRIVED; every arrival sends PLAYARRIVE.
        if (m_IsFirstTarget)
        {
            vp_GlobalEvent<int>.Send(EventName.ROTATETOCENTER, 2);
            m_IsFirstTarget = false;
            vp_GlobalEvent.Send(EventName.PLAYER_FIRST_ARRIVED);
        }
        LevelStartReach();
        vp_GlobalEvent.Send(EventName.PLAYARRIVE);
    }

    private void LevelStartReach()
    {
        if (GlobalLevelData.Instance.CurModeType == EN_MODETYPE.E_Adventure)
        {
            vp_GlobalEvent<string, string>.Send("GuideSystemEventName", "LevelStart", string.Empty);
            // In adventure levels whose mode is not Vehicle, the mode description appears one
            // second later.
            if (AdventureUIManager.GetLevelModeById(GlobalLevelData.Instance.levelNum) != (int)GameDefine.E_ADVMode.Vehicle)
            {
                TimerUtil.In(1f, delegate()
                {
                    vp_GlobalEvent.Send(EventName.MODE_DESCRIBE);
                });
            }
        }
    }
    //获取角色数据
    private PlayerData GetPlayerData()
    {
        // Answers GETPLAYERDATA, returning null with a warning if the component was not found.
        if (m_PlayerData == null)
        {
            Debugger.LogWarning("m_PlayerData is null");
            return null;
        }
        return m_PlayerData;
    }

    private void ChangeWeaponByID(int _weaponID, int _star)
    {
        if (m_PlayerData == null)
        {
            UnityEngine.Debug.Log("ChangeWeaponByID m_PlayerData is null");
        }
        m_PlayerData.ChangeWeaponByID(_weaponID, _star);
    }

    public void ChangeWeaponByCurID()
    {
        ChangeWeaponByID(m_PlayerData.HeroData1.hero_cur_weaponID, m_PlayerData.HeroData1.hero_cur_weaponStar);
    }

    private void VehicleSuccess()
    {
        GuideSystem.Instance().closeGuide();
        // Success swaps back from the forced level weapon, and the success board follows one
        // second later.
        ChangeWeaponByCurID();
        GameSucessHandle();
        TimerUtil.In(1.0f, delegate()
        {
            vp_GlobalEvent.Send(EventName.POPSUCESSBOARD);
        });
    }
    private void VehicleFail()
    {
        GuideSystem.Instance().closeGuide();
        BattleUIManager.Instance.HideEventMask(false, BattleUIManager.HideMaskType.E_commom);
        vp_GlobalEvent.Send(EventName.GIVEUPFIRE);
        // The shared game-over flag makes the death path run only once per round, even if
        // VEHICLE_FAIL arrives again.
        if (!PlayerDataManager.GetInstance().m_IsGameOver)
        {
            AudioMusicManager.ClearPool();
            DeadHandle();
            PlayerDataManager.GetInstance().m_IsGameOver = true;
            EventDieEnd();
        }
    }

    public void GameSucessHandle()
    {
        vp_GlobalEvent<GameDefine.E_VehicleEffectType>.Send(EventName.VEHICLE_EFFECT, GameDefine.E_VehicleEffectType.E_Victory);
        TimerUtil.CancelAll("RemoveShock");
        RemoveShock();
        m_IsGameOver = true;

        // The audio pool is cleared only if no earlier path has already set the shared game-over
        // flag.
        if (!PlayerDataManager.GetInstance().m_IsGameOver)
        {
            AudioMusicManager.ClearPool();
            PlayerDataManager.GetInstance().m_IsGameOver = true;
        }
        m_PlayerData.DataGameOver();
    }

    public void DeadHandle()
    {
        PlayerDataManager.GetInstance().m_gameState = GameDefine.E_GameState.E_Dead;
        agent.enabled = false;
    }

    public virtual void EventDieEnd()
    {
        // With m_DeadNum at 5, each of the first five deaths shows the revive popup after 1 s. The
        // sixth reports adventure-mode data, ends the battle and shows the fail board after 1 s.
        if (m_DeadNum > 0)
        {
            m_DeadNum--;

            TimerUtil.In(1, delegate()
            {
                PopUiManager.GetInstance().ShowPopUI(PopUiManager.EN_PopType.e_ReBorn, true);
            });

            return;
        }
        else
        {
            if (GlobalLevelData.Instance.CurModeType == EN_MODETYPE.E_Adventure)
            {
                DataReportManager.instance.Levelcrop();
                DataReportManager.instance.Gunchange();
            }
            PlayerDataManager.GetInstance().BattleOver();
            TimerUtil.In(1, delegate()
            {
                vp_GlobalEvent.Send(EventName.POPFAILBOARD);
            });

        }
    }
    #endregion
}

/*
 * Keeps PVP match state in a lazily created singleton and runs the matchmaking request chain.
 * UploadCheatInfo sends currency totals; a success reply leads to GetMatchData, OnGetMatchData
 * fills PvpAiList from one of two server list formats, WritePvpMatchData turns that list into a
 * generated level table, and then fight entry is requested. OnEnterFight rebuilds the team lists
 * and loads the PVP loading scene. A null reply or a nonzero RetCode at any step stops the chain
 * and shows a network error. The remaining members are get/set storage for tables, ranks, bonuses
 * and user info that other code reads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using static GameDefine;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class PVPData
{
    /// <summary>
    /// InitializeDic creates the PlayerTeam, EnemyTeam and AllTeam lists. The player's entry goes
    /// into both PlayerTeam and AllTeam, while robots go into AllTeam only.
    /// </summary>
    public Dictionary<PVP_Define, List<PvpRoleData>> PvpTeamDic = new Dictionary<PVP_Define, List<PvpRoleData>>();

    /// <summary>
    /// Holds the opponents from match replies. Entries pile up across replies until
    /// ClearMatchAIData runs, and WritePvpMatchData writes one table row for each entry.
    /// </summary>
    public List<PvpAiData> PvpAiList = new List<PvpAiData>();

    public ObscuredFloat PvpRobotCoe = 0.5f;


    private static PVPData m_instance = null;

    private string[] info;

    private CSVReader m_levelConfig;
    private CSVReader m_levelData;
    private CSVReader m_levelConfigData;
    private CSVReader m_fortmode;
    private int m_fortnum;
    private ObscuredInt m_playerWins;
    private ObscuredInt m_playerRank;
    private BaseFightData m_baseFightData;

    private pvp.UserInfo m_netPlayerUserInfo;
    private pvp.UserInfo m_pvpAttackInfo;
    private pvp.UserInfo m_pvpDefenderInfo;
    private pvp.ClientInfo m_clientInfo;

    /// <summary>
    /// Reused builders: data holds the whole generated table and smallData holds one row, and both
    /// are cleared before each use.
    /// </summary>
    private StringBuilder data = new StringBuilder(500);
    private StringBuilder smallData = new StringBuilder(80);
    /// <summary>
    /// These are the same columns as in FileHandle.CreateFilePVP plus a fourteenth AI column,
    /// matching the 14 fields WritePvpMatchData writes per row.
    /// </summary>
    private string head1 = "关卡数#序号#关卡#波数#上一波敌人剩余数量#刷新延时（秒）#出生点#攻击位置#掉落id#敌人ID#郑营#手雷数量#RPG数量#AI";
    private string head2 = "level_ID#ID#level#wave#enemy_number#spawn_delay#spawn_pos#attack_pos#drop_id_old#enemy_ID#enemy_team#grenade_count#rpg_count#AI";

    public ObscuredInt BattleType;

    public PVPData()
    {

    }
    private static readonly object lockHelper = new object();

    /// <summary>
    /// Double-checked locking: the outer test skips the lock once the instance exists, and the
    /// inner test keeps two threads that both saw null from creating two instances.
    /// </summary>
    public static PVPData Instance
    {
        get
        {
            if (m_instance == null)
            {
                lock (lockHelper)
                {
                    if (m_instance == null)
                    {
                        m_instance = new PVPData();
                    }
                }
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Clearing first is required, because InitializeDic adds the three keys again and
    /// Dictionary.Add throws when a key already exists.
    /// </summary>
    public void ClearData()
    {
        PvpTeamDic.Clear();
        InitializeDic();
    }

    public void ClearMatchAIData()
    {
        PvpAiList.Clear();
    }

    private void InitializeDic()
    {
        PvpTeamDic.Add(PVP_Define.PlayerTeam, new List<PvpRoleData>());
        PvpTeamDic.Add(PVP_Define.EnemyTeam, new List<PvpRoleData>());
        PvpTeamDic.Add(PVP_Define.AllTeam, new List<PvpRoleData>());
        // The player HP is recomputed on every reset, so it follows the weapons equipped at that
        // moment.
        GlobalData.m_pvpPlayerHp = getPvpPlayerHp();

    }

    /// <summary>
    /// Adds the player as id 0 to both lists, then adds one robot per row of the level table, with
    /// each robot's team read from that row's enemy_team column.
    /// </summary>
    public void AddInitialData()
    {
        //玩家
        PvpRoleData data = new PvpRoleData();

        data.m_id = 0;
        data.m_name = !string.IsNullOrEmpty(GlobalData.m_playername ) ? GlobalData.m_playername : "玩家";
        data.m_blood = GlobalData.m_pvpPlayerHp;
        data.m_defend = PlayerDataManager.GetInstance().m_playerData.hero_total_def;
        data.m_kill = 0;
        data.m_dead = 0;
        // The grenade and RPG counts come from the item stock for item ids 401 and 402.
        data.m_grenadeCount = ItemManager.instance.getItemNumById(401);
        data.m_rpgCount = ItemManager.instance.getItemNumById(402);
        data.m_team = EnemyModel.E_PVP_TEAM.Player;

        PvpTeamDic[PVP_Define.AllTeam].Add(data);
        PvpTeamDic[PVP_Define.PlayerTeam].Add(data);

        //机器人
        CSVReader csv = GlobalData.CurPvpMode == PVP_MODE.P_matching ? pvp_level_all_match.Instance() : pvp_level_all.Instance();
        for (int i = 0; i < csv.num(); i++)
        {
            PvpRoleData robot = new PvpRoleData();


            // Outside matching mode, robot names use the row number plus one, so row 0 gets the
            // suffix 1.
            robot.m_name = GlobalData.CurPvpMode != PVP_MODE.P_matching ? string.Format("机器人{0}", i + 1) : PvpAiList[i].name;
            robot.m_team = (EnemyModel.E_PVP_TEAM)csv.getInt(i, "enemy_team");

            PvpTeamDic[PVP_Define.AllTeam].Add(robot);
        }
    }

    public void UploadCheatInfo()
    {
        uint cmd = 1017;
        var netReq = new bj.UploadRoleReq();

        netReq.cheat_info = new bj.CheatInfo();
        // Each value is cast to int before uint. The float amounts from the save data are
        // truncated by the int cast, so 12.9 is sent as 12.
        netReq.cheat_info.gold = (uint)(int)PlayerDataManager.GetInstance().GoldMoney;
        netReq.cheat_info.diamonds = (uint)(int)PlayerDataManager.GetInstance().Diamonds;
        netReq.cheat_info.consume_gold = (uint)(int)(float)SaveManager.Instance.LoadCostGold();
        netReq.cheat_info.consume_diamond = (uint)(int)(float)SaveManager.Instance.LoadCostDiamond();

        HttpUtility.Instance.HttpRequest(2, false, false, cmd, netReq, OnUploadCheatInfo);
    }

    private void OnUploadCheatInfo(uint cmd, byte[] content)
    {
        var resInfo = Network.PackCodec.Deserialize<bj.UploadRoleRes>(content);

        // Only RetCode 0 moves on to the match request. A null reply shows error code -2; any
        // other reply shows the server's own code.
        if (resInfo != null && resInfo.RetCode == 0)
        {
            GetMatchData();
        }
        else
            PopUiManager.GetInstance().ShowNetError(resInfo == null ? -2 : resInfo.RetCode);
    }

    private void GetMatchData()
    {
        uint cmd = 1009;
        var netReq = new bj.CSMatchReq();

        netReq.match_type = (int)GlobalData.CurPvpType;

        HttpUtility.Instance.HttpRequest(3, false, true, cmd, netReq, OnGetMatchData);
    }

    private void OnGetMatchData(uint cmd, byte[] content)
    {
        var resInfo = Network.PackCodec.Deserialize<bj.CSMatchRes>(content);

        if (resInfo != null && resInfo.RetCode == 0)
        {
            // Type 1 carries absolute stats and sets m_isPvpCoeMatch to false. Type 2 carries
            // coefficients stored in the same hp, defend and hurt fields and sets the flag to
            // true, so readers of PvpAiData have to check that flag to know which meaning applies.
            // Any other type adds no entries but still goes on to WritePvpMatchData and
            // EnterFight.
            switch (resInfo.ai_data_type)
            {
                case 1:
                    {
                        GlobalData.m_isPvpCoeMatch = false;
                        for (int i = 0; i < resInfo.num_ai_data_list.Count; i++)
                        {
                            PvpAiData data = new PvpAiData();
                            data.name = resInfo.num_ai_data_list[i].name;
                            data.score = (int)resInfo.num_ai_data_list[i].score;
                            data.hp = (double)resInfo.num_ai_data_list[i].hp;
                            data.level = (int)resInfo.num_ai_data_list[i].level;
                            data.defend = (double)resInfo.num_ai_data_list[i].defend;
                            data.enemy_ID = (int)resInfo.num_ai_data_list[i].enemy_ID;
                            data.ai_ID = (int)resInfo.num_ai_data_list[i].ai_ID;
                            data.grenade_count = (int)resInfo.num_ai_data_list[i].grenade_count;
                            data.rpg_count = (int)resInfo.num_ai_data_list[i].rpg_count;
                            data.weapon_id = (int)resInfo.num_ai_data_list[i].main_weapon.id;
                            data.hurt = (double)resInfo.num_ai_data_list[i].main_weapon.hurt;
                            PvpAiList.Add(data);
                        }
                    }
                    break;
                case 2:
                    {
                        GlobalData.m_isPvpCoeMatch = true;
                        for (int i = 0; i < resInfo.coe_ai_data_list.Count; i++)
                        {
                            PvpAiData data = new PvpAiData();
                            data.name = resInfo.coe_ai_data_list[i].name;
                            data.score = (int)resInfo.coe_ai_data_list[i].score;
                            data.hp = resInfo.coe_ai_data_list[i].hp_coe;
                            data.level = (int)resInfo.coe_ai_data_list[i].level;
                            data.defend = resInfo.coe_ai_data_list[i].defend_coe;
                            data.enemy_ID = (int)resInfo.coe_ai_data_list[i].enemy_ID;
                            data.ai_ID = (int)resInfo.coe_ai_data_list[i].ai_ID;
                            data.grenade_count = (int)resInfo.coe_ai_data_list[i].grenade_count;
                            data.rpg_count = (int)resInfo.coe_ai_data_list[i].rpg_count;
                            // Random.Range with integer bounds excludes the upper bound, so it
                            // returns 0 to 99, and values 50 and above choose the main weapon, a
                            // one-in-two chance.
                            bool isMainOrDeputy = UnityEngine.Random.Range(0, 100) >= 50;
                            data.weapon_id = (int)(isMainOrDeputy ? resInfo.coe_ai_data_list[i].main_weapon.id : resInfo.coe_ai_data_list[i].deputy_weapon.id);
                            data.hurt = (double)(isMainOrDeputy ? resInfo.coe_ai_data_list[i].main_weapon.hurt_coe : resInfo.coe_ai_data_list[i].deputy_weapon.hurt_coe);
                            PvpAiList.Add(data);
                        }
                    }
                    break;
            }

            // The generated table is stored in LevelData before the fight-entry request is sent.
            WritePvpMatchData(PvpAiList);

            EnterFight();
        }
        else
            PopUiManager.GetInstance().ShowNetError(resInfo == null ? -2 : resInfo.RetCode);
    }


    private void EnterFight()
    {
        uint cmd = 1011;
        var netReq = new bj.CSEnterFightReq();

        HttpUtility.Instance.HttpRequest(2, false, false, cmd, netReq, OnEnterFight);
    }

    private void OnEnterFight(uint cmd, byte[] content)
    {
        var resInfo = Network.PackCodec.Deserialize<bj.CSEnterFightRes>(content);

        if (resInfo != null && resInfo.RetCode == 0)
        {
            GlobalData.m_pvpEnemyIndex = 0;
            // The rebuild runs 0.1 seconds later. ClearData must come before AddInitialData so
            // that the team lists are fresh and the player HP has been recomputed.
            TimerUtil.In(0.1f, () =>
            {
                ClearData();
                AddInitialData();

                //统计
                PVPGameStatistics.ClearData();

                AudioMusicManager.PlayEffectByID("UI_button");
                GlobalLevelData.Instance.SetModeType(EN_MODETYPE.E_PVP);

                GlobalLevelData.Instance.SetScrollLevelCount(0);

                Application.LoadLevel("loading_PVP");
            });
        }
        else
            PopUiManager.GetInstance().ShowNetError(resInfo == null ? -2 : resInfo.RetCode);
    }

    /// <summary>
    /// 获取pvp玩家cp
    /// </summary>
    public ObscuredFloat getPvpPlayerHp()
    {
        //计算玩家pvp的CP值
        GunData gun = GunDataManager.Instance.QueryGun((int)PlayerDataManager.GetInstance().P_weaponData[0].m_UniqueID);

        // The HP is the hero's max HP plus a weapon term that defaults to the main weapon's Attack
        // times 10. For example, Attack 20 adds 200.
        ObscuredInt wpn_id = gun.WeaponID;
        // A parts level of 0 counts as 1, so an unlevelled weapon compares as level 1.
        ObscuredInt partsLevel = WeaponDataManager.instance.GetParts((int)wpn_id).m_gunLevel == 0 ? 1 : WeaponDataManager.instance.GetParts((int)wpn_id).m_gunLevel;
        ObscuredInt star = gun.WeaponStar;
        // Weapon data is keyed as "id_star": weapon 1005 at star 3 gives "1005_3".
        ObscuredString key = wpn_id + "_" + star;
        ST_WEAPON data = WeaponDataManager.instance.GetWeaponData(key);
        ObscuredFloat ATK = data.Attack * 10;

        // This branch runs only when the second slot holds a weapon. If that weapon has a higher
        // parts level, or the same level and a higher star, the term becomes its Attack times 1.5,
        // so a second weapon with Attack 40 gives 60 instead of 200. With equal levels otherwise,
        // the main weapon's Attack times 10 is computed again. A lower level keeps the default.
        if (PlayerDataManager.GetInstance().P_weaponData[1].m_weaponID > 0)
        {
            GunData gun_1 = GunDataManager.Instance.QueryGun((int)PlayerDataManager.GetInstance().P_weaponData[1].m_UniqueID);

            ObscuredInt wpn_id_1 = gun_1.WeaponID;
            ObscuredInt partsLevel_1 = WeaponDataManager.instance.GetParts((int)wpn_id_1).m_gunLevel == 0 ? 1 : WeaponDataManager.instance.GetParts((int)wpn_id_1).m_gunLevel;
            ObscuredInt star_1 = gun_1.WeaponStar;
            ObscuredString key_1 = wpn_id_1 + "_" + star_1;

            if (partsLevel_1 > partsLevel)
            {
                ST_WEAPON data_1 = WeaponDataManager.instance.GetWeaponData(key_1);
                ATK = data_1.Attack * 1.5f;
            }
            else if (partsLevel_1 == partsLevel && star_1 > star)
            {
                ST_WEAPON data_1 = WeaponDataManager.instance.GetWeaponData(key_1);
                ATK = data_1.Attack * 1.5f;
            }
            else if (partsLevel_1 == partsLevel)
            {
                ST_WEAPON data_1 = WeaponDataManager.instance.GetWeaponData(key);
                ATK = data_1.Attack * 10;
            }
        }

        // The weapon term is truncated to an int before it is added, so 60.75 adds 60.
        return PlayerDataManager.GetInstance().m_playerData.GetHeroMaxHP() + (int)(float)ATK;
    }

    /// <summary>
    /// Builds CSV text with the two header rows followed by one row per opponent, separated by
    /// "\r\n", with no line break after the last row.
    /// </summary>
    private void WritePvpMatchData(List<PvpAiData> dataList)
    {
        data.Clear();
        data.Append(head1);
        data.Append("\r\n");
        data.Append(head2);
        data.Append("\r\n");
        // Rows below teamCount get spawn_pos 2 and team 1, and the rest get spawn_pos 1 and team
        // 2. With 5 entries teamCount is 2, so rows 0 and 1 form team 1 and rows 2 to 4 form team
        // 2. With a single entry teamCount is 0, so that row goes to team 2.
        int teamCount = dataList.Count / 2;
        for (int i = 0; i < dataList.Count; i++)
        {
            info = new string[14];
            // level_ID is "1_" plus the 1-based row number, so the third row gets "1_3". Level and
            // wave are fixed at 1, and the remaining-enemy, delay, attack-position and drop fields
            // are fixed at 0.
            info[0] = "1_" + (i + 1);
            info[1] = (i + 1).ToString();
            info[2] = "1";
            info[3] = "1";
            info[4] = "0";
            info[5] = "0";
            info[6] = teamCount == 0 ? "1" : i >= teamCount ? "1" : "2";
            info[7] = "0";
            info[8] = "0";
            info[9] = dataList[i].enemy_ID.ToString();
            info[10] = teamCount == 0 ? "2" : i >= teamCount ? "2" : "1";
            info[11] = dataList[i].grenade_count.ToString();
            info[12] = dataList[i].rpg_count.ToString();
            info[13] = dataList[i].ai_ID.ToString();
            smallData.Clear();
            for (int j = 0; j < info.Length; j++)
            {
                smallData.Append(info[j]);
                if (j < info.Length - 1)
                {
                    smallData.Append("#");
                }
            }
            data.Append(smallData);
            if (i < dataList.Count - 1)
            {
                data.Append("\r\n");
            }
        }
        // Wraps the finished text in a CSVReader named pvp_level_all_match and stores it on the
        // singleton.
        Instance.LevelData = new CSVReader("pvp_level_all_match", data.ToString());
    }

    /// <summary>
    /// This class never assigns LevelConfig, LevelConfigData, Fortmode or Fortnum itself; they only
    /// store what other code sets.
    /// </summary>
    public CSVReader LevelConfig
    {
        get { return m_levelConfig; }
        set { m_levelConfig = value; }
    }

    public CSVReader LevelData
    {
        get { return m_levelData; }
        set { m_levelData = value; }
    }

    public CSVReader LevelConfigData
    {
        get { return m_levelConfigData; }
        set { m_levelConfigData = value; }
    }

    public CSVReader Fortmode
    {
        get { return m_fortmode; }
        set { m_fortmode = value; }
    }

    public int Fortnum
    {
        get { return m_fortnum; }
        set { m_fortnum = value; }
    }

    /// <summary>
    /// Overwrites all four fields of the given object in place; a null _info throws a
    /// NullReferenceException.
    /// </summary>
    public void setUserInfo(UserInfo _info, string _name, int _UID, int _CP, int _score)
    {
        _info.m_name = _name;
        _info.m_UID = _UID;
        _info.m_combatPower = _CP;
        _info.m_score = _score;
    }

    private ObscuredInt m_battleID = 0;
    public ObscuredInt BattleID
    {
        get { return m_battleID; }
        set { m_battleID = value; }
    }

    public ObscuredInt PlayerWins
    {
        get { return m_playerWins; }
        set { m_playerWins = value; }
    }

    public UserInfo AttackerInfo = new UserInfo();
    public UserInfo DefenderInfo = new UserInfo();

    public ObscuredInt PlayerRank
    {
        get { return m_playerRank; }
        set { m_playerRank = value; }
    }

    ObscuredFloat m_baseAttackBonus = 0;
    internal BaseFightData BaseFightData
    {
        get { return m_baseFightData; }
        set { m_baseFightData = value; }
    }

    public ObscuredFloat BaseAttackBonus
    {
        get { return m_baseAttackBonus; }
        set { m_baseAttackBonus = value; }
    }


    ObscuredFloat m_baseDefenseBonus = 0;
    public ObscuredFloat BaseDefenseBonus
    {
        get { return m_baseDefenseBonus; }
        set { m_baseDefenseBonus = value; }
    }

    public pvp.UserInfo NetPlayerUserInfo
    {
        get { return m_netPlayerUserInfo; }
        set { m_netPlayerUserInfo = value; }
    }

    public pvp.UserInfo PvpAttackInfo
    {
        get { return m_pvpAttackInfo; }
        set { m_pvpAttackInfo = value; }
    }

    public pvp.UserInfo PvpDefenderInfo
    {
        get { return m_pvpDefenderInfo; }
        set { m_pvpDefenderInfo = value; }
    }

    public pvp.ClientInfo ClientInfo
    {
        get { return m_clientInfo; }
        set { m_clientInfo = value; }
    }

    /// <summary>
    /// Plain name, id, combat power and score record, used for AttackerInfo and DefenderInfo.
    /// </summary>
    public class UserInfo
    {
        public string m_name;
        public int m_UID;
        public int m_combatPower;
        public int m_score;
    }
}

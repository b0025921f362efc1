/*
 * Exercises state that persists or accumulates during play. FileHandle writes text files, and
 * ObjectConfigManager holds rows loaded by DestructableManager. CurrencyManager clamps honor and
 * saves it through SaveManager. GameStatistics feeds counters that MissionInfo checks against
 * mission goals. PauseGameManager counts pauses, and PVP_PublicMethod derives power and division
 * values from player data and tables. Tests that register global events or change shared
 * singletons undo this in finally blocks, so a failed assertion still leaves them unregistered.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

public class GameStateTests : EngineTest
{
    [Fact]
    public void G7_FileHandleWritesHeadersAndRows()
    {
        FileHandle files = FileHandle.Getinstance();
        // When the file already exists, CreateOrWriteFile adds a line, so two calls leave two
        // lines.
        files.CreateOrWriteFile(m_folder, "log.txt", "first");
        files.CreateOrWriteFile(m_folder, "log.txt", "second");
        Assert.Equal(new[] { "first", "second" }, File.ReadAllLines(Path.Combine(m_folder, "log.txt")));

        // CreateFilePVP writes a 13-column header starting level_ID#ID# on the second line.
        // WriteFile then joins the array with '#' into the next line.
        files.CreateFilePVP(m_folder, "match.txt");
        files.WriteFile(m_folder, "match.txt", new[] { "1_1", "1", "1" });
        string[] lines = File.ReadAllLines(Path.Combine(m_folder, "match.txt"));
        Assert.Equal(13, lines[1].Split('#').Length);
        Assert.StartsWith("level_ID#ID#", lines[1]);
        Assert.Equal("1_1#1#1", lines[2]);

        // CreateFile replaces whatever the file held with exactly its two lines.
        files.CreateFile(m_folder, "match.txt", "a#b", "A#B");
        Assert.Equal(new[] { "a#b", "A#B" }, File.ReadAllLines(Path.Combine(m_folder, "match.txt")));
    }

    [Fact]
    public void G9_ObjectConfigsHoldTheTablesRowsAndTheScenesOwn()
    {
        // Loading level_1 and stepping one frame lets the scene change take effect before the
        // managers read that level's rows.
        Application.LoadLevel("level_1");
        UnityHost.Step();
        // Each level start reloads the rows, so a second one does not pile them up.
        new GameObject("barriers").AddComponent<DestructableManager>();
        new GameObject("again").AddComponent<DestructableManager>();
        // The manager keeps the table file's two header lines verbatim. ObjConfigs holds all five
        // data rows, and CurrentConfigs holds only IDs 1 to 4 for this scene, even though two
        // DestructableManagers ran.
        ObjectConfigManager manager = ObjectConfigManager.Instance;
        string[] table = File.ReadAllLines(Path.Combine(UnityHost.ResourcesPath, "config/ObjectConfigData.txt"));
        Assert.Equal(new[] { manager.HeadLine1, manager.HeadLine2 }, table.Take(2));
        Assert.Equal(5, manager.ObjConfigs.Count);
        ObjectConfig box = manager.ObjConfigs[2];
        Assert.True(box.ID == 3 && box.ObjID == 3 && box.BuffID == 0 && box.name == "Box1" && box.pos == new Vector3(-4.3f, 0, 10.7f) && box.rotation == new Vector3(0, 90, 0));
        Assert.Equal(new[] { 1, 2, 3, 4 }, manager.CurrentConfigs.Select(c => c.ID));
    }

    [Fact]
    public void G1_HonorIsLoadedClampedSavedAndGranted()
    {
        // Honor saved before Init is the value Init loads.
        SaveManager.Instance.SaveHonor(50);
        CurrencyManager.Instance.Init();
        Assert.Equal(50f, (float)CurrencyManager.Instance.Honor);
        int changes = 0;
        vp_GlobalCallback changed = () => changes++;
        vp_GlobalEvent.Register(EventName.PLAYERDATACHANGE, changed);
        // SetHonor clamps to the range 0 to 9999999: -80 stores 0 and 10000000 stores 9999999, in
        // memory and in the save alike.
        CurrencyManager.Instance.SetHonor(-80);
        Assert.Equal(0f, (float)CurrencyManager.Instance.GetHonorNum());
        CurrencyManager.Instance.SetHonor(10000000);
        Assert.Equal(9999999f, SaveManager.Instance.GetHonor());
        // Here -9999999 clamps to 0, and AddHonor then makes it 5. The three SetHonor calls and
        // this AddHonor each sent PLAYERDATACHANGE once, for a count of 4.
        CurrencyManager.Instance.SetHonor(-9999999);
        CurrencyManager.Instance.AddHonor(5, (int)AddObjectManager.EN_AddObject.AO_SIGN);
        vp_GlobalEvent.Unregister(EventName.PLAYERDATACHANGE, changed);
        Assert.Equal(5f, (float)CurrencyManager.Instance.Honor);
        Assert.Equal(4, changes);
        Assert.Equal(5f, SaveManager.Instance.GetHonor());
    }

    [Fact]
    public void G2_StatisticsCountSaveAndFinishMissions()
    {
        // GameStatistics reaches the player through the GETPLAYERDATA event. Only the
        // setOnlyUseWeapon call for type 2, which matches wpn_type, leaves its flag true.
        var player = new GameObject("player").AddComponent<PlayerData>();
        player.WeaponData.wpn_type = 2;
        vp_GlobalCallbackReturn<PlayerData> getPlayer = () => player;
        vp_GlobalEventReturn<PlayerData>.Register(EventName.GETPLAYERDATA, getPlayer);
        try
        {
            GameStatistics.ResetData();
            int kills = PlayerDataManager.GetInstance().P_gameData.m_KillNum;
            for (int i = 0; i < 3; i++) GameStatistics.setOnlyUseWeapon(i + 1, true);
            // One kill call updates the saved KillNum total, the daily kill key and the level's
            // own kill count.
            GameStatistics.addKillEnemyCount(2);
            // Head shots total 1 + 3 + 1 = 5, while each enemy type also keeps a separate mission
            // count, here 1 for the snipe type.
            GameStatistics.addHitHeadCount(1, EnemyModel.TYPE_SNIPE);
            GameStatistics.addHitHeadCount(3, 0);
            GameStatistics.addHitHeadCount(1, EnemyModel.TYPE_ADDHP);
            // setMaxCommboCount keeps the larger value, so 3 survives the later 2.
            GameStatistics.setMaxCommboCount(3);
            GameStatistics.setMaxCommboCount(2);
            Assert.Equal(new[] { false, true, false }, GameStatistics.getIsOnlyWeapon());
            Assert.Equal(kills + 2, PlayerPrefs.GetInt("KillNum"));
            Assert.Equal(2, PlayerPrefs.GetInt(SaveManager.DailyKey(GameDefine.DailyDataType.e_killNum)));
            Assert.Equal(5, GameStatistics.GetHitHeadCount());
            Assert.Equal(1, GameStatistics.GetHitHeadCount(GlobalLevelConstValue.MissionTypeSnipeHeadShot));
            Assert.Equal(3, PlayerPrefs.GetInt("CommboNum"));

            // SaveLevelData stores the counters under level 1. After ResetData, loading level 2
            // finds nothing and returns false, while level 1 restores kills 2, combo 3 and the
            // add-HP head shot count 1.
            GameStatistics.SaveLevelData(1);
            GameStatistics.ResetData();
            Assert.False(GameStatistics.LoadLevelData(2));
            Assert.True(GameStatistics.LoadLevelData(1));
            Assert.Equal(2, GameStatistics.GetKillEnemyCount());
            Assert.Equal(3, GameStatistics.GettMaxCommboCount());
            Assert.Equal(1, GameStatistics.GetHitHeadCount(GlobalLevelConstValue.MissionTypeAddHpHeadShot));

            Assert.Equal("爆头5个敌人", MissionInfo.GetMissionInfo(1, 2));
            Assert.Equal(500f, MissionInfo.GetMissonAward(1, 1));
            Assert.Equal(100f, MissionInfo.GetMissonAward(1, 2));
            Assert.Equal(0f, MissionInfo.GetMissonAward(1, 3));
            // The goal 5 is met by the 5 head shots and 6 is not. The time-limit check fails until
            // a cost time is set, and then 95 is within 120.
            Assert.True(MissionInfo.isFinishMission(GlobalLevelConstValue.MissionTypeHeadShot, 5));
            Assert.False(MissionInfo.isFinishMission(GlobalLevelConstValue.MissionTypeHeadShot, 6));
            Assert.True(MissionInfo.isFinishMission(GlobalLevelConstValue.MissionTypeUseSpecWeap, 2));
            Assert.False(MissionInfo.isFinishMission(GlobalLevelConstValue.MissionTypetTimeLimit, 120));
            GameStatistics.setCostTime(95);
            Assert.True(MissionInfo.isFinishMission(GlobalLevelConstValue.MissionTypetTimeLimit, 120));
        }
        finally { vp_GlobalEventReturn<PlayerData>.Unregister(EventName.GETPLAYERDATA, getPlayer); }
    }

    [Fact]
    public void G4_PausesAreCountedAndResumeTime()
    {
        // Pauses nest, so two PauseGame calls need two ResumeGame calls before timeScale returns
        // to 1. The surplus third resume does not leave a debt, since one later pause and one
        // resume still switch time off and on.
        AudioSource shot = AudioMusicManager.PlayEffectByID("UI_button");
        PauseGameManager pause = PauseGameManager.Instance();
        pause.PauseGame();
        pause.PauseGame();
        Assert.Equal(0f, Time.timeScale);
        // Pausing also pauses audio that is playing, such as this button effect.
        Assert.True(shot.isPaused);
        pause.ResumeGame();
        Assert.Equal(0f, Time.timeScale);
        pause.ResumeGame();
        pause.ResumeGame();
        Assert.Equal(1f, Time.timeScale);
        pause.PauseGame();
        Assert.Equal(0f, Time.timeScale);
        pause.ResumeGame();
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void G10_PowerAndDivisionFollowThePlayerAndTheTables()
    {
        PlayerDataManager data = PlayerDataManager.GetInstance();
        // Weapon power sums Weapon_all_combat over slots with a nonzero wpn_ID: 300.5 + 200 comes
        // to 500, and slot 1's 1000 is skipped because its ID is 0.
        data.m_weaponData[0].wpn_ID = 1108; data.m_weaponData[0].Weapon_all_combat = 300.5f;
        data.m_weaponData[1].wpn_ID = 0; data.m_weaponData[1].Weapon_all_combat = 1000;
        data.m_weaponData[2].wpn_ID = 1207; data.m_weaponData[2].Weapon_all_combat = 200;
        data.m_playerData.hero_ID = 1; data.m_playerData.hero_cur_level = 1; data.m_playerData.hero_Equip_combat_add = 20;
        // Defense power is the equipment bonus 20 plus hero_combat_add from row 1001 of hero_up.
        // Fight capital is weapon power plus defense power.
        int hero = hero_up.Instance().getIntById("1001", "hero_combat_add");
        Assert.Equal(500, PVP_PublicMethod.GetWeaponPower());
        Assert.Equal(20 + hero, PVP_PublicMethod.GetDefensePower());
        Assert.Equal(500 + 20 + hero, PVP_PublicMethod.GetFightCapital());

        // Points map to divisions with clamping: negative points give 0 and a huge value the last
        // division, 25, while 150 falls in 2. Points below the table give a null text.
        Assert.Equal(0, PVP_PublicMethod.GetDivision(-5));
        Assert.Equal(2, PVP_PublicMethod.GetDivision(150));
        Assert.Equal(25, PVP_PublicMethod.GetDivision(1000000));
        Assert.Equal("青铜4", PVP_PublicMethod.GetDivisionText(150));
        Assert.Null(PVP_PublicMethod.GetDivisionText(-5));
        // GetPvpDrop reads pvp_drop from PVP_points for the points' division, so points above the
        // top use row 25.
        Assert.Equal(2002, (int)PVP_PublicMethod.GetPvpDrop(199));
        Assert.Equal(PVP_points.Instance().getIntById("25", "pvp_drop"), (int)PVP_PublicMethod.GetPvpDrop(1000000));
        Assert.Equal("Silver_Division_Logo", PVP_PublicMethod.GetDivisionLogo(7).name);
        Assert.Equal("Bronze_Division_Logo", PVP_PublicMethod.GetDivisionLogo(30).name);
        Assert.Null(PVP_PublicMethod.GetDivisionType(30));
        Assert.Equal("Division_Lv4", PVP_PublicMethod.GetDivisionTLv(7).name);
        Assert.Null(PVP_PublicMethod.GetDivisionTLv(0));
    }
}

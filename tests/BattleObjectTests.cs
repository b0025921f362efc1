using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.UnityHost;
using E = EventName;
using Object = UnityEngine.Object;

/// <summary>The vehicle level, boss and skill guides, drone, voice effect and screen shake, run as the battle runs them.</summary>
public class BattleObjectTests : EngineTest, IDisposable
{
    /// <summary>
    /// Prefix of the GuideSystemEventName events as Hear&lt;string, string&gt; records them; G +
    /// "LevelStart|" is that event with an empty or null second argument, since string
    /// concatenation turns null into "".
    /// </summary>
    const string G = "GuideSystemEventName:";
    /// <summary>
    /// Assertions compare the whole list in order, so both the order and the number of events heard
    /// matter.
    /// </summary>
    readonly List<string> m_heard = new List<string>();
    /// <summary>
    /// Registration goes through static calls, so without these unregisters the listeners would
    /// keep recording into a finished test's list during later tests.
    /// </summary>
    readonly List<Action> m_off = new List<Action>();

    // Events heard, as "name" or "name:arg|arg".
    void Hear(params string[] names) { foreach (string n in names) { vp_GlobalCallback c = () => m_heard.Add(n); vp_GlobalEvent.Register(n, c); m_off.Add(() => vp_GlobalEvent.Unregister(n, c)); } }
    /// <summary>
    /// Arguments are joined through their string form, so an enum argument is recorded by its name,
    /// as in VEHICLE_EFFECT:E_Victory.
    /// </summary>
    void Hear<T>(string n) { vp_GlobalCallback<T> c = a => m_heard.Add(n + ":" + a); vp_GlobalEvent<T>.Register(n, c); m_off.Add(() => vp_GlobalEvent<T>.Unregister(n, c)); }
    void Hear<T, U>(string n) { vp_GlobalCallback<T, U> c = (a, b) => m_heard.Add(n + ":" + a + "|" + b); vp_GlobalEvent<T, U>.Register(n, c); m_off.Add(() => vp_GlobalEvent<T, U>.Unregister(n, c)); }
    void Hear<T, U, V>(string n) { vp_GlobalCallback<T, U, V> c = (a, b, d) => m_heard.Add(n + ":" + a + "|" + b + "|" + d); vp_GlobalEvent<T, U, V>.Register(n, c); m_off.Add(() => vp_GlobalEvent<T, U, V>.Unregister(n, c)); }

    /// <summary>
    /// Because the class lists IDisposable again, the interface maps to this method rather than to
    /// EngineTest's; the base Dispose is then called last.
    /// </summary>
    public new void Dispose()
    {
        m_off.ForEach(a => a());
        UnityHost.Reset();
        // Sets every non-public static field whose type is the class itself, the cached instance,
        // to null, so that GetInstance or Instance builds a new one in the next test.
        foreach (Type t in new[] { typeof(PlayerDataManager), typeof(GuideSystem), typeof(BattleUIManager), typeof(PauseGameManager), typeof(PopUiManager), typeof(ShockScreenCtrl) })
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.NonPublic))
                if (f.FieldType == t) f.SetValue(null, null);
        // These values are changed by the tests below (the vehicle level sets the MIDDLE mode,
        // levels 3 and 6 are entered) and are put back to their defaults here.
        GuideSystem.m_level1BossIsShow = true;
        GlobalLevelData.Instance.levelNum = 1;
        GlobalData.CurAdvMode = AdvEntryMode.EASY;
        base.Dispose();
    }

    /// <summary>
    /// Each path segment reuses a child of that name or creates it, so a second call with the same
    /// path returns the same object; only the last object gets the active flag, and SetParent with
    /// false keeps local positions as set.
    /// </summary>
    static GameObject Child(GameObject parent, string path, bool active = true)
    {
        Transform at = parent.transform;
        foreach (string name in path.Split('/')) { Transform next = at.Find(name) ?? new GameObject(name).transform; next.SetParent(at, false); at = next; }
        at.gameObject.SetActive(active);
        return at.gameObject;
    }

    static Vector3 P(float x, float y, float z) { return new Vector3(x, y, z); }

    // Camera, joystick UI with the vehicle crosshair, the player with five covers 4 apart at z 10, 4 deep, "Player" point at z 6.
    static VehicleController Vehicle(int level)
    {
        GlobalLevelData.Instance.levelNum = level;
        GlobalLevelData.Instance.SetModeType(EN_MODETYPE.E_Adventure);
        new GameObject("Main Camera").AddComponent<FPSCameraController>();
        var joy = new GameObject("joyStickControl");
        GameObject crosshair = Child(joy, "Crosshair/VehicleCrosshair", false);
        // The two crosshair halves start 0.8 apart; the aim checks read their x positions as the
        // spread.
        Child(crosshair, "left").transform.position = P(1.7f, 0, -413.6f);
        Child(crosshair, "right").transform.position = P(2.5f, 0, -413.6f);
        crosshair.AddComponent<VehicleAim>();
        Child(joy, "EventMask/E_commom", false);
        var player = new GameObject("Player");
        player.AddComponent<NavMeshAgent>();
        player.AddComponent<PlayerRootController>();
        player.AddComponent<PlayerData>();
        var covers = player.AddComponent<CoversManager>();
        covers.m_selfCovers = new Transform[5];
        for (int i = 0; i < 5; i++)
        {
            Transform cover = covers.m_selfCovers[i] = new GameObject("cover" + i).transform;
            // The covers stand at x -8, -4, 0, 4 and 8, so index 2 is the middle one at x 0; its
            // "Player" point lies 1 local unit back, which with the z scale of 4 is 4 world units,
            // at z 6.
            cover.position = P(4 * i - 8, 0, 10);
            cover.localScale = P(1, 1, 4);
            Child(cover.gameObject, "Player").transform.localPosition = P(0, 0, -1);
        }
        var vehicle = player.AddComponent<VehicleController>();
        // One frame runs Start on every live component before the caller continues.
        Step();
        return vehicle;
    }

    static Text TextAt(string path) { return GameObject.Find(path).GetComponent<Text>(); }

    [Fact]
    public void B10_VehicleLevelRunsToCoverAimsAndRevives()
    {
        Hear(E.PLAYER_FIRST_ARRIVED, E.PLAYARRIVE, E.MODE_DESCRIBE, E.GIVEUPFIRE, E.POPSUCESSBOARD);
        Hear<int>(E.ROTATETOCENTER);
        Hear<string, string>("GuideSystemEventName");
        Hear<GameDefine.E_VehicleEffectType>(E.VEHICLE_EFFECT);
        VehicleController vehicle = Vehicle(6);
        PlayerData player = vehicle.GetComponent<PlayerData>();
        PlayerDataManager data = PlayerDataManager.GetInstance();
        // Level 6 switches the adventure mode to MIDDLE; Dispose sets EASY back.
        Assert.Equal(AdvEntryMode.MIDDLE, GlobalData.CurAdvMode);
        // The stage's gun is the vehicle's; the saved slot keeps its own.
        Assert.Equal(new[] { 1901040, 1101 }, new[] { player.WeaponData.wpn_ID, data.P_weaponData[0].m_weaponID });

        vp_GlobalEvent.Send(E.NEWLEVEL);
        // The middle cover: its player point (z 6) + 3/4 of its depth 4.
        Assert.Equal(P(0, 0, 9), player.m_TargetPos);
        Assert.False(GuideSystem.Instance().IsGuideEnable());
        // After arrival, 1.6 s lets the whole arrival sequence run; the expected list fixes its
        // order: the rotate event, the first arrival, the guide's level start, then the arrival.
        vp_GlobalEvent.Send(E.REACHTARGET);
        RunFor(1.6f);
        Assert.Equal(new[] { E.ROTATETOCENTER + ":2", E.PLAYER_FIRST_ARRIVED, G + "LevelStart|", E.PLAYARRIVE }, m_heard);

        // A shot spreads at 10/s for half of 1/10 s, then it recovers at 5/s.
        Transform left = GameObject.Find("joyStickControl/Crosshair/VehicleCrosshair/left").transform, right = left.parent.Find("right");
        VehicleAim aim = left.parent.GetComponent<VehicleAim>();
        aim.FireEffect();
        RunFrames(2);
        // Two frames of 0.02 s at 10/s move each half 0.4 outward: the left from 1.7 to 1.3 and
        // the right from 2.5 to 2.9.
        Assert.Equal(1.3f, left.position.x, 3);
        Assert.Equal(2.9f, right.position.x, 3);
        RunFor(0.3f);
        // The half-tenth second of spread adds 0.5, and recovering it at 5/s takes 0.1 s, well
        // within this 0.3 s run, so the left half is back at or just right of 1.7.
        Assert.InRange(left.position.x, 1.7f, 1.81f);
        // Held fire stops past (1 - accuracy 0.8) * para_2 9 / 2 = 0.9.
        float least = 9;
        for (int i = 0; i < 20; i++) { aim.FireEffect(); Step(); least = Math.Min(least, left.position.x); }
        Assert.Equal(0.7f, least, 3);

        // A death while one is handled is not counted; five deaths offer a revive, the sixth ends the level.
        AnalyticsRecorder.Clear();
        Hear(E.POPFAILBOARD);
        for (int death = 1; death <= 6; death++)
        {
            m_heard.Clear();
            vp_GlobalEvent.Send(E.VEHICLE_FAIL);
            vp_GlobalEvent.Send(E.VEHICLE_FAIL);
            // RunFor(1.05f) runs 53 frames, letting each death's handling finish before the next
            // round; the fail board appears only in the sixth round.
            RunFor(1.05f);
            Assert.Equal(death == 6 ? 1 : 0, m_heard.FindAll(h => h == E.POPFAILBOARD).Count);
            // The first death brings up the revive pop, a clone of the e_ReBorn prefab.
            if (death == 1) Assert.Equal("e_ReBorn(Clone)", PopUiManager.GetInstance().CurPop.name);
            data.m_IsGameOver = false;
        }
        Assert.Equal(GameDefine.E_GameState.E_GameOver, data.m_gameState);
        Assert.Contains(AnalyticsRecorder.Calls, c => c.Key == "DREvent.onEvent" && (string)c.Value[0] == "levelcrop");
        // Winning: in the next test, through DebugManager, which sends it.
    }

    [Fact]
    public void G8_DebugWinAndLoseFollowTheMode()
    {
        // Heard as ACTIONEVENT:action|number.
        Hear<GameDefine.ActionEvent, int>(E.ACTIONEVENT);
        DebugManager debug = new GameObject("debug").AddComponent<DebugManager>();
        GlobalData.CurPvpType = 1;
        GlobalData.CurPvpMode = GameDefine.PVP_MODE.P_robot;
        PVPData.Instance.ClearData();
        PVPData.Instance.AddInitialData();
        Dictionary<GameDefine.PVP_Define, List<PvpRoleData>> teams = PVPData.Instance.PvpTeamDic;
        // The enemy team list is filled with AllTeam's enemy members, so the win below has a first
        // enemy whose deaths it counts.
        teams[GameDefine.PVP_Define.EnemyTeam].AddRange(teams[GameDefine.PVP_Define.AllTeam].FindAll(r => r.m_team == EnemyModel.E_PVP_TEAM.Enemy));
        PVPGameStatistics.ClearData();
        PVPGameStatistics.addTeamKillNum(EnemyModel.E_PVP_TEAM.Enemy);
        GlobalLevelData.Instance.SetModeType(EN_MODETYPE.E_PVP);
        debug.VictorNow();
        // toWin is the PVP_kill value of row "1"; the win leaves the first player at toWin - 1
        // kills while the player team's total reaches toWin, one kill being already recorded for
        // the enemy team.
        int toWin = PVP_mode.Instance().getIntById("1", "PVP_kill");
        Assert.Equal(toWin - 1, teams[GameDefine.PVP_Define.PlayerTeam][0].m_kill);
        Assert.Equal(toWin - 1, teams[GameDefine.PVP_Define.EnemyTeam][0].m_dead);
        Assert.Equal(toWin, (int)PVPGameStatistics.GetTeamKillNum(EnemyModel.E_PVP_TEAM.Player));
        debug.FailNow();
        Assert.Equal(1, teams[GameDefine.PVP_Define.PlayerTeam][0].m_dead);
        Assert.Equal(1, (int)PVPGameStatistics.GetTeamKillNum(EnemyModel.E_PVP_TEAM.Enemy));

        GlobalLevelData.Instance.SetModeType(EN_MODETYPE.E_Adventure);
        GlobalLevelData.Instance.levelNum = 3;
        debug.VictorNow();
        debug.FailNow();
        // The expected list shows that the PVP win sent no ACTIONEVENT while the PVP loss sent
        // Event_Dead, which heads the list; the two adventure calls on level 3 add the victory and
        // the second death.
        Assert.Equal(new[] { E.ACTIONEVENT + ":Event_Dead|11", E.ACTIONEVENT + ":Event_Victory|11", E.ACTIONEVENT + ":Event_Dead|11" }, m_heard);

        // A vehicle level (level.txt mode 1): the live VehicleController loses and wins.
        PlayerData player = Vehicle(6).GetComponent<PlayerData>();
        m_heard.Clear();
        Hear(E.GIVEUPFIRE, E.POPSUCESSBOARD);
        Hear<GameDefine.E_VehicleEffectType>(E.VEHICLE_EFFECT);
        debug.FailNow();
        Assert.Equal(GameDefine.E_GameState.E_Dead, PlayerDataManager.GetInstance().m_gameState);
        // The loss on a vehicle level puts the game in the Dead state and stops the player's
        // NavMeshAgent.
        Assert.False(player.GetComponent<NavMeshAgent>().enabled);
        debug.VictorNow();
        // The win is let run for 1.05 s; it gives the player back the saved slot's gun 1101 and
        // saves statistics under a key ending in the level number 6.
        RunFor(1.05f);
        Assert.Equal(1101, player.WeaponData.wpn_ID);
        Assert.Equal(new[] { E.GIVEUPFIRE, E.VEHICLE_EFFECT + ":E_Victory", E.POPSUCESSBOARD }, m_heard);
        Assert.True(PlayerPrefs.HasKey("GameStatistics6"));
    }

    /// <summary>
    /// The boss sits on the Enemy layer with a collider, so that AttackOnePoint can hit it; it also
    /// has a behaviour tree, full HP and Loaded set.
    /// </summary>
    static EnemyModel Boss(float hp)
    {
        var go = new GameObject("boss") { layer = Layers.Enemy };
        go.AddComponent<SphereCollider>();
        EnemyModel model = go.AddComponent<EnemyModel>();
        model.gameObject.AddComponent<BehaviorDesigner.Runtime.BehaviorTree>();
        model.enemy_HP = model.Enemy_CurrentHp = hp;
        model.Loaded = true;
        return model;
    }

    [Fact]
    public void B11_BossAndSkillGuides()
    {
        Hear<int, int, int>(E.SENDGUIDEAWARD);
        Hear<int>("GUIDE_START");
        Hear<string, string>("GuideSystemEventName");
        EnemyModel boss = Boss(1000);
        boss.gameObject.AddComponent<Level15BoosAk>();
        Step();
        // The player's gun of power 300 shoots it through BattleUtil: the second shot takes it under half.
        PlayerData player = new GameObject("player").AddComponent<PlayerData>();
        player.WeaponData = new WeaponData { Weapon_fire_power = 300 };
        Transform gun = new GameObject("gun").transform;
        gun.position = P(0, 0, -5);
        // Time must still run before each shot, so the pause is known to come only after the
        // second shot.
        for (int shots = 1; shots <= 2; shots++)
        {
            Assert.Equal(1, Time.timeScale);
            BattleUtil.AttackOnePoint(new DamageInfo(player, DamageInfo.DamageType.PlayerBullet, gun, 0), 10, Layers.Mask.BulletBlockers);
            Step();
        }
        // Two shots of 300 leave at most 400 of 1000, under half, which pauses time and shows the
        // M4A1 tip.
        Assert.InRange((float)boss.Enemy_CurrentHp, 392f, 400f);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("BOSS太强，体验下M4A1吧！", TextAt("TipCanvas(Clone)/TipButton/systemBoard/boardText").text);
        // Invoked directly, as the event system does on a click; after the click and one frame,
        // time runs again and the tip canvas is gone.
        GameObject.Find("TipCanvas(Clone)/TipButton").GetComponent<Button>().onClick.Invoke();
        boss.Enemy_CurrentHp = 100;
        Step();
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("TipCanvas(Clone)"));
        vp_GlobalEvent.Send(E.SENDPOP);
        Assert.Equal("e_Vip(Clone)", PopUiManager.GetInstance().CurPop.name);
        Object.Destroy(boss.gameObject);

        // Guide 7 at 60%: the guide starts each frame under it, the percent goes out when HP changes.
        boss = Boss(2000);
        boss.gameObject.AddComponent<LevelBoosAk>().setBlood(60, 7);
        boss.GetComponent<LevelBoosAk>().setEnemyID("13");
        boss.Enemy_CurrentHp = 1500;
        RunFrames(2);
        boss.Enemy_CurrentHp = 1000;
        RunFrames(2);
        // The percents are of enemy_HP 2000: an HP of 1500 gives 75 and an HP of 1000 gives 50.
        Assert.Equal(new[] { E.SENDGUIDEAWARD + ":1|2|1", G + "BloodZonePrecent|13|75", "GUIDE_START:7", G + "BloodZonePrecent|13|50", "GUIDE_START:7" }, m_heard);
        Object.Destroy(boss.gameObject);

        // The level-1 carrier (type 13) turns invincible once, under a tenth of its HP.
        m_heard.Clear();
        Hear(E.PLAYER_DOWN_ACTION);
        boss = Boss(2000);
        boss.enemy_type = 13;
        boss.gameObject.AddComponent<LevelBoosAk>();
        // 150 is under a tenth of 2000, that is under 200, so the carrier turns invincible within
        // these three frames, and only once.
        boss.Enemy_CurrentHp = 150;
        RunFrames(3);
        Assert.Equal(EnemyModel.E_ENEMY_STATE.Invincible, boss.State);
        Assert.Equal(1, (int)boss.BehaviorTree.GetVariable("m_guidspecial").GetValue());
        Assert.Single(m_heard, E.PLAYER_DOWN_ACTION);
        // Invincible, a shot leaves its HP; set back to Normal by its tree, it is hurt again.
        BattleUtil.AttackOnePoint(new DamageInfo(player, DamageInfo.DamageType.PlayerBullet, gun, 0), 10, Layers.Mask.BulletBlockers);
        Assert.Equal(150f, (float)boss.Enemy_CurrentHp);
        boss.BehaviorTree.AddTask(new BehaviorDesigner.Runtime.Tasks.Enemy.SetActorStatus());
        Step();
        BattleUtil.AttackOnePoint(new DamageInfo(player, DamageInfo.DamageType.PlayerBullet, gun, 0), 10, Layers.Mask.BulletBlockers);
        // The second shot of 300 leaves 0 rather than -150.
        Assert.Equal(0f, (float)boss.Enemy_CurrentHp);
        Object.Destroy(boss.gameObject);

        var joy = new GameObject("joyStickControl");
        GameObject skill = Child(joy, "skill0", false);
        new GameObject("guide").AddComponent<Level3SkillGuid>();
        // The guide moves skill0 under its own canvas, shows it with the text and pauses time;
        // RELEASSKILL puts it back under joyStickControl and, after a frame, unpauses and removes
        // the canvas.
        vp_GlobalEvent<string>.Send(E.GUIDSKILL, "skill0");
        Assert.True(skill.activeInHierarchy);
        Assert.Equal(0, Time.timeScale);
        Assert.Same(GameObject.Find("GuideCanvas(Clone)/guideSystem").transform, skill.transform.parent);
        Assert.Equal("体验下全屏轰炸吧！", TextAt("GuideCanvas(Clone)/guideSystem/normalSmallBoard_4/boardText").text);
        vp_GlobalEvent.Send(E.RELEASSKILL);
        Step();
        Assert.Same(joy.transform, skill.transform.parent);
        Assert.Equal(1, Time.timeScale);
        Assert.Null(GameObject.Find("GuideCanvas(Clone)"));
    }

    [Fact]
    public void B15_DroneFollowsThePlayerAndAttacksInTurns()
    {
        var player = new GameObject("Player").AddComponent<PlayerData>();
        vp_GlobalCallbackReturn<PlayerData> get = () => player;
        // The drone finds the player through this return event; the unregister is queued for
        // Dispose like the Hear listeners.
        vp_GlobalEventReturn<PlayerData>.Register(E.GETPLAYERDATA, get);
        m_off.Add(() => vp_GlobalEventReturn<PlayerData>.Unregister(E.GETPLAYERDATA, get));
        var drone = new GameObject("uav");
        drone.transform.position = P(10, 0, 0);
        GameObject fire = Child(drone, "zhongxin/Bone001/ef_m009_uav_fire");
        Animator animator = drone.AddComponent<Animator>();
        drone.AddComponent<UACController>();
        // This runs 245 frames and the next call 10 more, so the attack starts between 4.9 s and
        // 5.1 s; the 250 frames after that reach 10.1 s, by which it has ended.
        RunFor(4.9f);
        Assert.False(fire.activeSelf || animator.GetBool("Attack"));
        RunFor(0.2f);
        Assert.True(fire.activeSelf && animator.GetBool("Attack"));
        RunFor(5f);
        Assert.False(fire.activeSelf || animator.GetBool("Attack"));
        // 1 to the player's left and 2.5 up.
        Assert.True(Vector3.Distance(P(-1, 2.5f, 0), drone.transform.position) < 0.01f);
    }

    [Fact]
    public void B16_VoicePlaysAtStartOrAfterItsDelay()
    {
        var clip = new AudioClip();
        AudioSource now = new GameObject("now").AddComponent<AudioSource>(), later = new GameObject("later").AddComponent<AudioSource>();
        SingleVoiceEffect voice = now.gameObject.AddComponent<SingleVoiceEffect>();
        voice.isPlayOnAwake = true;
        voice.m_audioClip = clip;
        later.clip = clip;
        voice = later.gameObject.AddComponent<SingleVoiceEffect>();
        voice.isLoop = false;
        voice.m_DelayTime = 0.5f;
        Step();
        // The source with isPlayOnAwake plays the effect's own m_audioClip in the first frame, and
        // it loops.
        Assert.True(now.isPlaying && now.loop && now.clip == clip);
        RunFor(0.4f);
        // By now 21 frames, 0.42 s, have run; the next 8 reach 0.58 s, past the 0.5 s delay.
        Assert.False(later.isPlaying);
        RunFor(0.15f);
        Assert.True(later.isPlaying && !later.loop);

        // With effect sounds turned off, none plays.
        PlayerDataManager.GetInstance().P_playerinfo.m_IsEffectclose = true;
        AudioSource off = new GameObject("off").AddComponent<AudioSource>();
        off.gameObject.AddComponent<SingleVoiceEffect>().isPlayOnAwake = true;
        off.clip = clip;
        Step();
        // The flag is set back before the assertion, so it is off again even when the assertion
        // fails.
        PlayerDataManager.GetInstance().P_playerinfo.m_IsEffectclose = false;
        Assert.False(off.isPlaying);
    }

    [Fact]
    public void B18_ShakeByPriorityAndExpiry()
    {
        var go = new GameObject("Main Camera");
        go.transform.position = Vector3.up;
        Transform camera = go.AddComponent<FPSCameraController>().transform;
        ShockScreenCtrl shock = ShockScreenCtrl.Instance;
        // Y runs the given time and checks the camera height against its start of 1, so 1.1 means
        // an offset of 0.1.
        void Y(float seconds, float y) { RunFor(seconds); Assert.Equal(y, camera.position.y, 3); }
        shock.AddShock(1, 2);
        Y(0.02f, 1.1f);
        shock.AddShock(2, 0);
        Y(1f, 1.3f);
        shock.AddShock(3, 1);
        // A third shake, added now, leaves the height unchanged in its first frame.
        Y(0.02f, 1.3f);
        // The big shake's 2.5 s end; the middle one still runs and takes over.
        Y(1.5f, 1.2f);
        // BigShake under the camera's CameraEffect is inactive once the big shake has ended.
        Assert.False(camera.Find("CameraEffect/BigShake").gameObject.activeSelf);
        shock.RemoveShock(3);
        // After RemoveShock(3) and one frame, the camera is back at its start height of 1.
        Y(0.02f, 1f);
    }
}

/*
 * Exercises enemy AI tasks, the blackboard variables they read and write, the per-type tree cache
 * and the BattleUtil damage rules. Each test builds one enemy object with an Animator,
 * NavMeshAgent, AudioSource, EnemyModel and BehaviorTree, adds a task to that tree, steps the
 * engine host for some frames or seconds, and then checks animator states, tree variables,
 * positions and the hits a DamageTarget records. Helpers set tree variables by name, write task
 * fields through reflection and lay out covers and targets at fixed coordinates, so expected
 * points can be worked out by hand. Several tests change global singletons such as
 * GlobalVariables, GlobalLevelData and GlobalData; B8 puts its level and weapon settings back in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;
using BehaviorDesigner.Runtime.Tasks.Enemy;
using NS_AI;
using UnityEngine;
using Xunit;
using DT = DamageInfo.DamageType;
using Team = EnemyModel.E_PVP_TEAM;

/// <summary>Takes the DAMAGE an attack sends to its object.</summary>
public class DamageTarget : MonoBehaviour
{
    /// <summary>
    /// Holds the damage type of each DAMAGE event in arrival order; tests compare it as a sequence,
    /// so both count and order matter.
    /// </summary>
    public List<DT> m_hits = new List<DT>();
    /// <summary>
    /// Registering on enable and unregistering on disable ties collection to the object's life, and
    /// keying on this gameObject means only damage sent to this object is recorded here.
    /// </summary>
    void OnEnable() { vp_TargetEvent<DamageInfo>.Register(gameObject, EventName.DAMAGE, Damage); }
    void OnDisable() { vp_TargetEvent<DamageInfo>.Unregister(gameObject, EventName.DAMAGE, Damage); }
    void Damage(DamageInfo d) { m_hits.Add(d.Type); }
}

/// <summary>The enemy AI tasks ticked by the tree stand-in on an enemy object, and the battle rules under them.</summary>
public class BattleTaskTests : EngineTest
{
    readonly EnemyModel m_enemy;
    readonly BehaviorTree m_tree;

    /// <summary>
    /// xUnit builds a new instance for each fact, so every test gets its own enemy; the Animator,
    /// NavMeshAgent and AudioSource are added before EnemyModel and are later reached through
    /// m_enemy.Animator, NavMeshAgent and Audio.
    /// </summary>
    public BattleTaskTests()
    {
        var go = new GameObject("enemy");
        go.AddComponent<Animator>();
        go.AddComponent<NavMeshAgent>();
        go.AddComponent<AudioSource>();
        m_enemy = go.AddComponent<EnemyModel>();
        m_tree = go.AddComponent<BehaviorTree>();
        m_enemy.Loaded = true;
    }

    /// <summary>The tree ticks the task for the frames, then it leaves the tree.</summary>
    void Run(Task task, int frames = 1) { m_tree.AddTask(task); UnityHost.RunFrames(frames); m_tree.Tasks.Clear(); }
    /// <summary>A conditional's answer, asked again after the tree has ticked it.</summary>
    TaskStatus Check(Task task) { Run(task); return task.OnUpdate(); }
    /// <summary>
    /// Writes into a variable the tree already holds; B6 shows the registered instance is kept and
    /// a value of the wrong type throws InvalidCastException.
    /// </summary>
    void Set(string name, object value) { m_tree.SetVariableValue(name, value); }
    /// <summary>
    /// Returns the value boxed, so callers cast to the type that was stored, e.g. (int) for m_stand
    /// or (float) for m_aiTime.
    /// </summary>
    object V(string name) { return m_tree.GetVariable(name).GetValue(); }
    /// <summary>
    /// IsName takes the full "Layer.State" path, e.g. "DownMask2.heavy6"; only animator layers 0 to
    /// 3 are searched, and any match on one of them is enough.
    /// </summary>
    bool Plays(string state)
    {
        for (int i = 0; i < 4; i++) if (m_enemy.Animator.GetCurrentAnimatorStateInfo(i).IsName(state)) return true;
        return false;
    }
    /// <summary>
    /// Fields come as name/value pairs, fields[0] a name and fields[1] its value, and so on; the
    /// NonPublic flag lets it set private task fields as well as public ones.
    /// </summary>
    static T With<T>(T task, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2) typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(task, fields[i + 1]);
        return task;
    }
    /// <summary>
    /// SetParent with worldPositionStays false keeps local coordinates, so the position is relative
    /// to the parent; a child at Vector3.left under a cover at (8,0,10) ends at world (7,0,10).
    /// </summary>
    static GameObject Child(Component parent, string name, Vector3 local)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = local;
        return go;
    }
    /// <summary>
    /// Registers the object as its own damage root in ColliderCache, so an attack that hits its
    /// sphere collider sends DAMAGE to this object and its DamageTarget records it.
    /// </summary>
    static DamageTarget Target(Vector3 position)
    {
        var go = new GameObject("target") { layer = Layers.Police };
        go.transform.position = position;
        go.AddComponent<SphereCollider>();
        ColliderCache.Instance.Add(go, go);
        return go.AddComponent<DamageTarget>();
    }
    // Enemy covers at x = 0, 4, 8 ... (z 10), each with standing points 1 to its left and right.
    static CoversManager Covers(int count)
    {
        // Only cover roots go into m_enemyCovers; cover 1, for example, sits at (4,0,10) with
        // standing points a at (3,0,10) and b at (5,0,10).
        var covers = new GameObject("covers").AddComponent<CoversManager>();
        covers.m_enemyCovers = new Transform[count];
        for (int i = 0; i < count; i++)
        {
            GameObject cover = Child(covers, "cover" + i, P(4 * i, 0, 10));
            Child(cover.transform, "a", Vector3.left);
            Child(cover.transform, "b", Vector3.right);
            covers.m_enemyCovers[i] = cover.transform;
        }
        return covers;
    }
    static Vector3 P(float x, float y, float z) { return new Vector3(x, y, z); }
    /// <summary>
    /// A one-entry map from a target point to a Blindage with the given layer; AcPlayAim reads it
    /// through m_allTargetDic to choose between crouching and standing (B6).
    /// </summary>
    static Dictionary<Vector3, Blindage> Blind(Vector3 at, int layer) { return new Dictionary<Vector3, Blindage> { { at, new Blindage { layer = layer } } }; }

    [Fact]
    public void B1_AnimationSoundAndCameraTasks()
    {
        Run(new AcPlayIdle());
        Assert.True(Plays("Base Layer.Idle") && Plays("DownMask.Empty0"));
        Run(new AcPlayMachiIdle());
        Assert.True(Plays("Base Layer.stand_jiqiang"));
        m_enemy.Enemy_speed = 8;
        // The agent is switched off first, so the assert proves the walk task turns it back on;
        // its speed is expected to be 2 although Enemy_speed is 8.
        m_enemy.NavMeshAgent.enabled = false;
        Run(new AcPlayMachiWalk());
        Assert.True(Plays("Base Layer.Walk") && m_enemy.NavMeshAgent.enabled && m_enemy.NavMeshAgent.speed == 2);
        // From x = -1 the test expects AcClimb to pick the climb_right state.
        m_enemy.transform.position = Vector3.left;
        Run(new AcClimb());
        Assert.True(Plays("Base Layer.climb_right"));

        Set("m_hit", 1);
        Run(new AcPlayHit());
        Assert.True(Plays("DownMask2.heavy6"));
        // m_hit 1 holds the AI for 1.1 s past the current time; the precision argument 3 compares
        // to three decimals.
        Assert.Equal(Time.time + 1.1f, (float)V("m_aiTime"), 3);
        // Half the time a gesture holds the AI: model 14 may provoke (2.6 s), or summon (1 or 1.7 s).
        m_enemy.enemy_model = "14";
        var held = new HashSet<double>();
        // Twelve runs sample the random choice, and the rounded hold times must form exactly {0,
        // 1, 1.7, 2.6}, so every outcome has to appear at least once.
        for (int i = 0; i < 12; i++)
        {
            Run(new AcPlaySummon());
            // Rounding to one decimal absorbs the small time that passes during the run.
            held.Add(Math.Round((float)V("m_aiTime") - Time.time, 1));
        }
        Assert.Equal(new HashSet<double> { 0, 1, 1.7, 2.6 }, held);
        Assert.True(Plays("DownMask2.provocation") || Plays("DownMask2.gesture_summon01") || Plays("DownMask2.gesture_summon02"));

        // An empty target map means the next target at the origin has no Blindage entry; with
        // aim_crouch 1 the aim task is then expected to crouch and set m_stand to 1.
        m_tree.SetVariable("m_allTargetDic", new SharedDicVec3 { Value = new Dictionary<Vector3, Blindage>() });
        Set("m_nextTarget", Vector3.zero);
        m_enemy.aim_crouch = 1;
        Run(new AcPlayAim());
        Assert.True(Plays("Base Layer.CrouchAimed") && (int)V("m_stand") == 1);
        Run(new AcPlayRpgAim());
        Assert.True(Plays("Base Layer.RpgAimed") && Math.Abs((float)V("m_r_aim")) <= 0.3f);

        AudioSource audio = m_enemy.Audio;
        // The voice is delayed by 0.1 s, so it is silent right after the run and playing 0.12 s
        // later; the run with m_IsPlay false stops it.
        Run(With(new AcPlayEffectVoice(), "m_voiceName", (SharedString)"roar", "m_IsPlay", (SharedBool)true, "m_DelayTime", (SharedFloat)0.1f));
        bool early = audio.isPlaying;
        UnityHost.RunFor(0.12f);
        Assert.True(!early && audio.isPlaying);
        Run(With(new AcPlayEffectVoice(), "m_voiceName", (SharedString)"roar", "m_IsPlay", (SharedBool)false));
        Assert.False(audio.isPlaying);
        m_enemy.WeaponData.sound_reload = "reload_ak";
        Run(new AcChangeBullet());
        // A known reload clip plays fully 3D (spatialBlend 1); an unknown clip name lets the run
        // finish and leaves the source silent.
        Assert.True(Plays("DownMask2.CrouchReload") && audio.isPlaying && audio.clip.name == "reload_ak" && audio.spatialBlend == 1);
        audio.Stop();
        m_enemy.WeaponData.sound_reload = "no_such_sound";
        Run(new AcChangeBullet());
        Assert.False(audio.isPlaying);

        (m_enemy.m_alertMark = new GameObject("alert")).SetActive(false);
        Run(new AcAlert());
        Assert.True(m_enemy.m_alertMark.activeSelf);
        var camera = new GameObject("camera").AddComponent<Animation>();
        Run(With(new AcPlayCameraAction(), "m_Clipname", (SharedString)"boss_in", "m_CameraTra", (SharedTransform)camera.transform));
        Assert.True(camera.IsPlaying("boss_in"));
    }

    [Fact]
    public void B2_MovementTasks()
    {
        // AgentSpeed is a plain float field on the task, not a shared variable, so it is written
        // by reflection.
        Run(With(new AcMoveSpeed(), "AgentSpeed", 6f));
        Assert.Equal(6f, m_enemy.NavMeshAgent.speed);
        m_enemy.Enemy_speed = 5;
        Set("m_nextTarget", P(0, 0, 4));
        Run(new AcMove());
        Assert.True(Plays("Base Layer.Run") && m_enemy.NavMeshAgent.speed == 5);
        // The target is 4 units away at speed 5, so after one more second the enemy has arrived
        // and stands exactly on it.
        UnityHost.RunFor(1);
        Assert.Equal(P(0, 0, 4), m_enemy.transform.position);

        // After point 1 the choice is among points 3 to 7; all but 3 are claimed by others.
        var p = new List<Vector3>();
        for (int i = 0; i < 8; i++) p.Add(P(i, 0, 0));
        m_tree.SetVariable("m_allTarget", new SharedVec3List { Value = p });
        Set("m_nextTarget", p[1]);
        // The global list of points held by all enemies; p[1] is in it as this enemy's current
        // point.
        var claimed = new SharedVec3List { Value = new List<Vector3> { p[1], p[4], p[5], p[6], p[7] } };
        GlobalVariables.Instance.SetVariable("m_allNextTarget", claimed);
        Run(new AcMoveToNext());
        Assert.True(p[3] == (Vector3)V("m_nextTarget") && p[3] == m_enemy.NextTarget);
        // The old point p[1] is removed and the new one is appended at the end, which gives the
        // order 4, 5, 6, 7, 3.
        Assert.Equal(new[] { p[4], p[5], p[6], p[7], p[3] }, claimed.Value);

        m_enemy.StopNavAgent();
        m_enemy.ID = 5;
        m_enemy.transform.position = P(0, 10, 0);
        // The drop starts at y 10 and ends at y 7; the parachute that spawns is tagged with the
        // enemy ID 5.
        m_enemy.targetDropPos = P(0, 7, 0);
        var drop = new AcAirborne();
        Run(drop);
        Parachute chute = UnityEngine.Object.FindObjectOfType<Parachute>();
        Assert.True(chute.id == 5 && Plays("Base Layer.landing") && m_enemy.transform.position.y < 10);
        // 55 more frames finish the descent: the enemy sits on targetDropPos, the parachute is
        // hidden and the task then answers Success.
        Run(drop, 55);
        Assert.Equal(m_enemy.targetDropPos, m_enemy.transform.position);
        Assert.False(chute.gameObject.activeSelf);
        Assert.Equal(TaskStatus.Success, drop.OnUpdate());
    }

    [Fact]
    public void B3_AttackTasks()
    {
        DamageTarget player = Target(P(0, 0, 3));
        var shooter = Child(m_enemy, "muzzle", Vector3.zero).AddComponent<EnemyShooter>();
        m_enemy.WeaponData.Weapon_magazine_size = 30;
        Set("m_currentBulletCount", 30);
        Run(new AcAttackOther());
        Run(new AcAttackOther());
        // Two runs fire two shots: the bullet count drops from 30 to 28, the shooter's index reads
        // 1 and the player records two EnemyBullet hits.
        Assert.True(shooter.m_shotIndex == 1 && (int)V("m_currentBulletCount") == 28);
        Assert.Equal(new[] { DT.EnemyBullet, DT.EnemyBullet }, player.m_hits);
        // The magazine is refilled to Weapon_magazine_size, 30.
        Run(new AcChangeOver());
        Assert.Equal(30, V("m_currentBulletCount"));

        // A zombie's hand reaches atk_distance + 1 + half the cover's depth, 0.8 s after the swing.
        Covers(1);
        m_enemy.enemy_type = 18;
        m_enemy.atk_distance = 1.5f;
        Set("m_nextTarget", Vector3.one);
        m_tree.SetVariable("m_allBlindageDic", new SharedDicVec3 { Value = Blind(Vector3.one, 0) });
        Set("m_attactId", 1);
        Set("m_aiState", 2);
        int shown = 0;
        // The callback adds each direction sent, so shown is 0 before the hand lands and 1 after.
        vp_GlobalCallback<EnemyModel, int> show = (e, dir) => shown += dir;
        vp_GlobalEvent<EnemyModel, int>.Register(EventName.SHOW_ZOMBIE_ATTACK, show);
        Run(new AcHandAttack());
        UnityHost.RunFor(0.7f);
        Assert.Equal(0, shown);
        // Between 0.7 s and 0.85 s after the swing the event fires and the third hit, EnemyHand,
        // reaches the player.
        UnityHost.RunFor(0.15f);
        vp_GlobalEvent<EnemyModel, int>.Unregister(EventName.SHOW_ZOMBIE_ATTACK, show);
        Assert.True(shown == 1 && player.m_hits[2] == DT.EnemyHand);
        Run(new AcHandAttack());
        // This swing starts while m_aiState is 2 and the state then turns 1; a second later the
        // hit count is still 3, so it never landed.
        Set("m_aiState", 1);
        UnityHost.RunFor(1);
        Assert.Equal(3, player.m_hits.Count);

        m_enemy.enemy_type = 25;
        var hand = Child(m_enemy, "hand", P(0.3f, 1, 0)).AddComponent<RightHand>();
        var rpg = Child(m_enemy, "rpg", Vector3.zero).AddComponent<RPGGun>();
        rpg.m_project = Child(m_enemy, "rocket", Vector3.one).transform;
        Set("m_curSkillId", "2501");
        Run(new AcCreateRpg());
        // With enemy type 25 and skill 2501 the test expects hand, launcher and rocket at one
        // position and a fly speed of 18.
        Assert.True(hand.transform.position == rpg.transform.position && rpg.transform.position == rpg.m_project.position);
        Assert.Equal(18f, rpg.m_flySpeed);

        var wounded = new GameObject("wounded").AddComponent<EnemyModel>();
        wounded.enemy_HP = 100;
        wounded.Enemy_CurrentHp = 40;
        var full = new GameObject("full").AddComponent<EnemyModel>();
        full.enemy_HP = full.Enemy_CurrentHp = 100;
        m_enemy.ItemData = new ItemData { Item_damage_lower = 10, Item_damage_upper = 20 };
        // The wounded enemy at 40 of 100 HP is healed by a roll between Item_damage_lower 10 and
        // Item_damage_upper 20, ending between 50 and 60.
        Run(new AcCureEnemys());
        Assert.InRange((float)wounded.Enemy_CurrentHp, 50f, 60f);
        // A full enemy checked after the healed one leaves the task a success.
        Assert.Equal(TaskStatus.Success, Check(new AcCureEnemys()));
    }

    [Fact]
    public void B4_PvpBotTasks()
    {
        // Four covers at x = 0, 4, 8 and 12, each at z 10.
        CoversManager covers = Covers(4);
        DamageTarget player = Target(P(0, 0, 30));
        player.gameObject.AddComponent<PlayerData>();
        m_enemy.ID = 7;
        m_enemy.PvpRoleData = new PvpRoleData { m_team = Team.Enemy, m_grenadeCount = 2, m_isFirst = true };
        m_enemy.attack_pos = new[] { "1", "2", "3", "4" };
        m_enemy.WeaponData.Weapon_magazine_size = 30;
        // The animator starts off, so the later assert shows AcSetPvpTarget switches it back on.
        m_enemy.Animator.enabled = false;
        var claimed = new SharedVec3List { Value = new List<Vector3>() };
        GlobalVariables.Instance.SetVariable("m_allNextTarget", claimed);
        m_tree.SetVariable("m_allTarget", new SharedVec3List { Value = new List<Vector3>() });
        m_tree.SetVariable("m_allTargetDic", new SharedDicVec3 { Value = new Dictionary<Vector3, Blindage>() });
        Set("m_currentCoverIndex", 0);
        Set("m_nextTarget", Vector3.zero);

        // The bot takes the first free point of a cover no one holds and stands 0.7 in front of it.
        foreach (int i in new[] { 0, 1, 3 }) covers.UseCoverSubPos(i, Team.Enemy, 1);
        Run(new AcSetPvpTarget());
        Assert.Equal(P(4, 0, 10), V("m_lastTarget"));
        Assert.Equal(2, V("m_currentCoverIndex"));
        // Cover 2's first point is (7,0,10); standing 0.7 in front adds 0.7 to z, giving
        // (7,0,10.7).
        var target = P(7, 0, 10.7f);
        Assert.True(target == (Vector3)V("m_nextTarget") && target == m_enemy.PvpRoleData.m_nextPos);
        // The global claim list now holds only this bot's new point.
        Assert.Equal(new[] { target }, claimed.Value);
        Assert.True((bool)V("m_spawn") && m_enemy.Animator.enabled && (int)V("m_currentBulletCount") == 30);

        // 150 frames at speed 6 bring the bot onto the point; afterwards m_spawn is false and the
        // agent is off.
        Run(new AcPvpRunning { moveSpeed = 6 }, 150);
        Assert.Equal(target, m_enemy.transform.position);
        Assert.False((bool)V("m_spawn") || m_enemy.NavMeshAgent.enabled);
        Run(new AcPvpRightDir());
        Assert.Equal(180f, m_enemy.transform.eulerAngles.y, 3);
        // Next to a neighbour cover, on the point fighter 1 leaves free; the old point is released.
        Run(new AcSetPvpNextTarget());
        int next = (int)V("m_currentCoverIndex");
        Assert.True(next == 1 || next == 3);
        // The bot takes the free point b of the neighbour: (5,0,10.7) for cover 1 or (13,0,10.7)
        // for cover 3; the list holds only that point.
        Assert.Equal(new[] { P(4 * next + 1, 0, 10.7f) }, claimed.Value);
        // A probe as fighter 99 gets (7,0,10) back from cover 2, which proves the bot gave its old
        // point up.
        Assert.Equal(P(7, 0, 10), covers.UseCoverSubPos(2, Team.Enemy, 99));
        Assert.Equal(P(4 * next, 0, 10), covers.UseCoverSubPos(next, Team.Enemy, 99));

        Child(m_enemy, "head", P(0, 1.6f, 0)).AddComponent<HitPoint>();
        // An empty SharedTransform is registered so the aim task has a variable to fill with its
        // target.
        m_tree.SetVariable("m_aimTarget", new SharedTransform());
        Run(new AcPvpAim());
        Assert.True(player.transform == (Transform)V("m_aimTarget") && Plays("BaseLayer.StandingAim"));
        Run(new AcPvpRpgAim());
        Assert.True(Plays("BaseLayer.aim_stand_RPG_right"));

        var hand = Child(m_enemy, "hand", Vector3.up).AddComponent<RightHand>();
        GameObject gun = Child(hand, "gun", Vector3.zero), rpg = Child(hand, "rpg", Vector3.zero);
        gun.AddComponent<PvpGun>();
        rpg.AddComponent<RPGGun>();
        rpg.SetActive(false);
        Set("m_reviving", false);
        // The launcher starts inactive, so the swap shows the rpg switched on and the gun switched
        // off.
        Run(new AcPvpChangeRPG { m_changeRPG = true });
        Assert.True(rpg.activeSelf && !gun.activeSelf);
        // A revive destroys the launcher; the change after it takes up the rifle.
        Set("m_reviving", true);
        Run(new AcPvpChangeRPG());
        Set("m_reviving", false);
        Run(new AcPvpChangeRPG());
        Assert.True(rpg == null && gun.activeSelf);

        // The grenade item deals 50 to 60, and m_rpg_target puts the throw at the player.
        m_enemy.pvp_items.Add(new ItemData { Item_damage_lower = 50, Item_damage_upper = 60 });
        Set("m_rpg_target", player.transform.position);
        Run(new AcPvpThrowGrenade());
        // The grenade count falls from 2 to 1 both on the blackboard and in PvpRoleData.
        Assert.True((int)V("m_grenadeCount") == 1 && m_enemy.PvpRoleData.m_grenadeCount == 1 && Plays("BaseLayer.FireGrenade"));
        UnityHost.RunFor(1.1f);
        // After 1.1 s the blast has reached the player, who has one EnemyExplosion hit and nothing
        // else.
        Assert.Equal(new[] { DT.EnemyExplosion }, player.m_hits);

        Assert.True(Check(new IsPvpFirstTime()) == TaskStatus.Success && Check(new isNoPvpSniper()) == TaskStatus.Success);
        m_enemy.WeaponData.wpn_type = 2;
        // wpn_type 2 makes isNoPvpSniper fail.
        Assert.True(Check(new isNoPvpSniper()) == TaskStatus.Failure && Check(new IsPvpInAdventure()) == TaskStatus.Failure);
        GameModeManager.Instance.m_isAdPvpMode = true;
        // The answer is kept in a local and the global flag is reset before asserting, so a
        // failing assert cannot leave it set for later tests.
        TaskStatus inAdventure = Check(new IsPvpInAdventure());
        GameModeManager.Instance.m_isAdPvpMode = false;
        Assert.Equal(TaskStatus.Success, inAdventure);
    }

    [Fact]
    public void B5_ReviveAndStateTasks()
    {
        Set("m_reviveTime", 0f);
        Run(new SetReviveTimeBegin { m_aniTime = 3 });
        // The deadline is taken after the first run; the second SetReviveTimeBegin and the early
        // IsReviveTimeOver leave it unchanged, so a deadline already set is not pushed back.
        float deadline = Time.time + 3;
        Run(new SetReviveTimeBegin { m_aniTime = 3 });
        Run(new IsReviveTimeOver());
        Assert.Equal(deadline, (float)V("m_reviveTime"), 3);
        UnityHost.RunFor(3);
        Run(new IsReviveTimeOver());
        // Once 3 s have passed, IsReviveTimeOver clears m_reviveTime to 0.
        Assert.Equal(0f, V("m_reviveTime"));

        Set("m_alert", false);
        // SetAcAlert answers Failure yet still sets m_alert to true.
        Assert.True(Check(new SetAcAlert()) == TaskStatus.Failure && (bool)V("m_alert"));
        m_tree.SetVariable("m_ActType", new SharedInt());
        Run(With(new SetActState(), "m_ActStatus", GameDefine.AIActType.E_Attack));
        // The enum is stored as its int value in the SharedInt m_ActType.
        Assert.Equal((int)GameDefine.AIActType.E_Attack, V("m_ActType"));
        Run(new SetActorStatus());
        Assert.Equal(EnemyModel.E_ENEMY_STATE.Normal, m_enemy.State);

        Set("m_nextTarget", P(3, 0, 4));
        m_enemy.transform.eulerAngles = P(0, 90, 0);
        Run(new AcPvpRevive());
        Run(new AcPvpRevivePos());
        // The revive places the enemy on m_nextTarget and resets the rotation from yaw 90 to
        // identity.
        Assert.True(m_enemy.transform.position == P(3, 0, 4) && m_enemy.transform.rotation == Quaternion.identity);

        EnemyModel won = null;
        vp_GlobalCallback<EnemyModel> success = e => won = e;
        vp_GlobalEvent<EnemyModel>.Register(EventName.GAMESUCESS_MODE, success);
        Run(new AcGameSucess());
        UnityHost.RunFor(0.9f);
        Assert.Null(won);
        // GAMESUCESS_MODE arrives between 0.9 s and 1.05 s after the task runs and carries this
        // enemy.
        UnityHost.RunFor(0.15f);
        vp_GlobalEvent<EnemyModel>.Unregister(EventName.GAMESUCESS_MODE, success);
        Assert.Same(m_enemy, won);
        Run(new AcDestroy());
        // Unity's overloaded == treats a destroyed object as null, so this proves AcDestroy
        // destroyed the enemy.
        Assert.True(m_enemy == null);
    }

    [Fact]
    public void B6_SharedVariableTypesAreHeldByNameAndChangedInPlace()
    {
        var dic = new SharedFloatDic { Value = new Dictionary<string, float> { { "a", 1 } } };
        m_tree.SetVariable("m_dic", dic);
        // Setting by name replaces the dictionary inside the registered SharedFloatDic instead of
        // swapping the variable.
        Set("m_dic", new Dictionary<string, float> { { "b", 2 }, { "c", 3 } });
        Assert.Same(dic, m_tree.GetVariable("m_dic"));
        Assert.Throws<InvalidCastException>(() => Set("m_dic", new List<string>()));
        var names = new List<string> { "x" };
        // The implicit conversion wraps this same list, so the later Add shows up in the count of
        // "2 Objects".
        m_tree.SetVariable("m_names", (SharedListStr)names);
        names.Add("y");
        Assert.Equal("2 Objects", m_tree.GetVariable("m_names").ToString());
        // Each Vector3 becomes a Vector4 with w set to 0.
        SharedVec4List four = new List<Vector3> { P(1, 2, 3) };
        Assert.Equal(new Vector4(1, 2, 3, 0), four.Value[0]);

        // A task keeps the instance it read at wake and sees the values set later by name: firing
        // at a low (Empty layer) cover it crouches by shot_crouch, elsewhere it stands.
        m_tree.SetVariable("m_allTargetDic", new SharedDicVec3 { Value = Blind(Vector3.one, 0) });
        Set("m_nextTarget", Vector3.one);
        m_enemy.shot_crouch = 1;
        var aim = new AcPlayAim { fire = true };
        Run(aim);
        Assert.Equal(0, V("m_stand"));
        Set("m_allTargetDic", Blind(Vector3.one, Layers.Empty));
        // Running the same aim instance again after m_allTargetDic is replaced by name shows the
        // task sees the new value.
        Run(aim);
        Assert.Equal(1, V("m_stand"));
    }

    [Fact]
    public void B7_OneTreePerEnemyTypeLoadedOnceUntilCleared()
    {
        AIBehaviorTreeCache cache = AIBehaviorTreeCache.Instance;
        // Clearing first makes every load below start from an empty cache.
        cache.Clear();
        ExternalBehaviorTree normal = cache.Get((int)EnemyModel.E_ENEMY_TYPE.NORMAL);
        Assert.Equal("N_NormalAi", normal.name);
        // NORMAL is asked for again as 0 and returns the same instance, so a second request does
        // not load it again.
        Assert.Same(normal, cache.Get(0));
        cache.CreateOneType(30);
        // Calling twice for type 30 still leaves one entry, stored under the key PVP_ROBOT.
        cache.CreateOneType(30);
        Assert.Equal("PVP_AI", cache.DicTree["PVP_ROBOT"].name);
        // An unknown type returns null but still adds the key "99", which the key order below
        // shows.
        Assert.Null(cache.Get(99));
        Assert.Equal(new[] { "NORMAL", "PVP_ROBOT", "99" }, cache.DicTree.Keys);
        foreach (EnemyModel.E_ENEMY_TYPE type in Enum.GetValues(typeof(EnemyModel.E_ENEMY_TYPE)))
            Assert.NotNull(cache.Get((int)type));
        // After every enum value is requested the map holds 32 keys, the "99" entry among them.
        Assert.Equal(32, cache.DicTree.Count);
        cache.Clear();
        Assert.Empty(cache.DicTree);
    }

    /// <summary>
    /// The DamageInfo runs from source to the enemy transform with the given collider as its hit,
    /// and GetAttackStu fills stu from it.
    /// </summary>
    BattleUtil.AttackStu Stu(object source, DT type, Collider hit, float damage = 0)
    {
        var stu = new BattleUtil.AttackStu();
        BattleUtil.Instance.GetAttackStu(new DamageInfo(source, type, m_enemy.transform, damage) { Hit = new Hit { hit = hit } }, stu);
        return stu;
    }

    [Fact]
    public void B8_AttacksDamageTheRootsOfTheCollidersHit()
    {
        // The wall has no damage root: it stops the shot but nothing takes the damage.
        DamageTarget front = Target(P(0, 0, 5)), wall = Target(P(0, 0, -5));
        ColliderCache.Instance.Add(wall.gameObject, null);
        var gun = new GameObject("gun").transform;
        int players = Layers.Mask.Players;
        var shot = new DamageInfo(m_enemy, DT.EnemyBullet, gun, 0);
        // The ray from the origin, 10 long, meets the front sphere (radius 0.5) at z 5 - 0.5 = 4.5
        // with its normal pointing back.
        Assert.Same(front.gameObject, BattleUtil.AttackOnePoint(shot, 10, players));
        Assert.True(shot.Hit.hit_pos == P(0, 0, 4.5f) && shot.Hit.hit_normal == Vector3.back);
        gun.forward = Vector3.back;
        Assert.Null(BattleUtil.AttackOnePoint(shot, 10, players));
        // Facing back, the ray stops at the wall and records its collider, but with a null root
        // nothing is returned and the wall gets no DAMAGE.
        Assert.True(wall.GetComponent<Collider>() == shot.Hit.hit && wall.m_hits.Count == 0);
        gun.forward = Vector3.forward;
        BattleUtil.AttackOneScope(new DamageInfo(m_enemy, DT.EnemyHand, gun, 0), 1, players, 5);
        // Front now has two hits: the bullet above and this hand attack.
        Assert.Equal(2, front.m_hits.Count);

        // A root with two colliders in the blast is hurt once; the blast's own collider is skipped.
        GameObject arm = Child(front, "arm", Vector3.right);
        arm.layer = Layers.Police;
        arm.AddComponent<SphereCollider>();
        ColliderCache.Instance.Add(arm, front.gameObject);
        // With the bomb at (1,0,5) and radius 2.5, front is 1 away, the arm 0 and side 2, so all
        // of them are inside the blast.
        DamageTarget side = Target(P(3, 0, 5)), bomb = Target(P(1, 0, 5));
        Vector3 shaken = Vector3.zero;
        vp_GlobalCallback<int, Vector3> shake = (n, at) => shaken = at;
        vp_GlobalEvent<int, Vector3>.Register(EventName.SHAKECAMERA, shake);
        BattleUtil.AttackMulti(new DamageInfo(null, DT.OilExplosion, bomb.transform, 30), 2.5f, players);
        List<GameObject> roots = BattleUtil.AttackMulti(new DamageInfo(null, DT.EnemyExplosion, bomb.transform, 30), 2.5f, players, "burn");
        vp_GlobalEvent<int, Vector3>.Unregister(EventName.SHAKECAMERA, shake);
        Assert.Equal(bomb.transform.position, shaken);
        Assert.Equal(new[] { front.gameObject, side.gameObject }, roots);
        // Front goes from 2 to 4 hits, one per blast, although its body and arm are both in range.
        Assert.Equal(4, front.m_hits.Count);
        Assert.Equal(new[] { DT.OilExplosion, DT.EnemyExplosion }, side.m_hits);
        Assert.Empty(bomb.m_hits);
        // Two enemies in one blast of 40 each lose 40 to 44; the blast is left as it came.
        EnemyModel[] hurt = { PickupAndSkillTests.Enemy("a", P(20, 0, 0)), PickupAndSkillTests.Enemy("b", P(21, 0, 0)) };
        // The blast sits between enemies at x 20 and 21, each 0.5 from it, well inside radius 2.
        bomb.transform.position = P(20.5f, 0, 0);
        var blast = new DamageInfo(null, DT.EnemyExplosion, bomb.transform, 40);
        BattleUtil.AttackMulti(blast, 2, 1 << Layers.Enemy);
        Assert.All(hurt, h => PickupAndSkillTests.AssertLost(40, h));
        Assert.Equal(40f, blast.DamageF);

        // GetAttackStu's values per damage type.
        Collider body = new GameObject().AddComponent<BoxCollider>(), head = new GameObject().AddComponent<BoxCollider>(), weak = new GameObject().AddComponent<BoxCollider>();
        head.gameObject.AddComponent<HitPoint>();
        weak.gameObject.AddComponent<WeakSpot>().index = 1;
        PlayerData player = new GameObject().AddComponent<PlayerData>();
        WeaponData weapon = player.WeaponData = new WeaponData { wpn_type = 1, Weapon_fire_power = 100, headshot_damage = 2, Crit_damage = 1.5f, m_IsLoadSpecialBullet = true };
        weapon.BulletItem = new ItemData { Percent_damage = 0.1f, fixed_damage = 50.9f };
        player.HeroData1.hero_total_wpn = 0.2f;
        try
        {
            // 100 * (1 + 0.2 + 0.1) + (int)50.9
            BattleUtil.AttackStu s = Stu(player, DT.PlayerBullet, body);
            // The body shot gives 100 * 1.3 = 130 plus (int)50.9 = 50, so 180, with no crit.
            Assert.True(Math.Abs(s.attack - 180) < 1e-3 && s.Iscrit == 0);
            s = Stu(player, DT.PlayerBullet, head);
            // A HitPoint gives Iscrit 2 and weight 2 from headshot_damage; a weak spot counts only
            // once m_weakSpotIndex and m_weakSpotAttack match it.
            Assert.True(s.Iscrit == 2 && s.attackWeight == 2 && Stu(player, DT.PlayerBullet, weak).Iscrit == 0);
            GlobalData.m_weakSpotIndex = 1;
            GlobalData.m_weakSpotAttack = true;
            Assert.Equal(2, Stu(player, DT.PlayerBullet, weak).Iscrit);
            weapon.Weapon_crit = 1;
            s = Stu(player, DT.PlayerBullet, body);
            // Weapon_crit 1 gives a crit (Iscrit 1) with critDamage taken from Crit_damage, 1.5.
            Assert.True(s.Iscrit == 1 && s.critDamage == 1.5f);
            GlobalLevelData.Instance.SetModeType(EN_MODETYPE.E_PvpAsyn);
            PVPData.Instance.ClientInfo = new pvp.ClientInfo { guninfo = { new pvp.GunInfo { type = 2, damage = 5 }, new pvp.GunInfo { type = 1, damage = 77 } } };
            // In async PvP the attack comes from the GunInfo whose type matches wpn_type 1, so 77,
            // not the other entry's 5.
            Assert.Equal(77f, Stu(player, DT.PlayerBullet, body).attack);
            // A vehicle level (level.txt mode 1) fixes it by difficulty.
            GlobalLevelData.Instance.SetModeType(EN_MODETYPE.E_Adventure);
            GlobalLevelData.Instance.levelNum = 6;
            GlobalData.CurAdvMode = AdvEntryMode.HARD;
            Assert.Equal(10505f, Stu(player, DT.PlayerBullet, body).attack);
        }
        finally
        {
            // These globals are put back so later tests see the defaults even when an assert above
            // fails.
            player.HeroData1.hero_total_wpn = 0;
            GlobalData.m_weakSpotIndex = 0;
            GlobalData.m_weakSpotAttack = false;
            GlobalLevelData.Instance.SetModeType(EN_MODETYPE.E_Adventure);
            PVPData.Instance.ClientInfo = null;
            GlobalLevelData.Instance.levelNum = 1;
            GlobalData.CurAdvMode = AdvEntryMode.EASY;
        }

        // Enemies: enemy_atk, a headshot weighs but is no crit; a hand has no weight.
        m_enemy.enemy_atk = 20;
        m_enemy.WeaponData.headshot_damage = 3;
        BattleUtil.AttackStu e = Stu(m_enemy, DT.EnemyBullet, head), hand = Stu(m_enemy, DT.EnemyHand, head);
        // The enemy's attack is enemy_atk 20; a headshot bullet takes weight 3 from
        // headshot_damage with no crit, while a hand keeps weight 1.
        Assert.True(e.attack == 20 && e.attackWeight == 3 && e.Iscrit == 0 && hand.attack == 20 && hand.attackWeight == 1);
        var cannon = new GameObject().AddComponent<Cannon>();
        cannon.WeaponData = new WeaponData { Weapon_fire_power = 40, Weapon_crit = 1, Crit_damage = 2 };
        e = Stu(cannon, DT.PartnerBullet, body);
        // A Cannon source uses its own WeaponData: fire power 40 and a crit with damage 2.
        Assert.True(e.attack == 40 && e.Iscrit == 1 && e.critDamage == 2);
        e = Stu(null, DT.BuffDamage, body, 12);
        // With no source, the damage passed in (12) is the attack; buff damage reports Iscrit 1
        // with critDamage 1, and an explosion reports Iscrit 3 with weight 1.
        Assert.True(e.attack == 12 && e.Iscrit == 1 && e.critDamage == 1);
        e = Stu(null, DT.EnemyExplosion, body, 12);
        Assert.True(e.attack == 12 && e.Iscrit == 3 && e.attackWeight == 1);
    }
}

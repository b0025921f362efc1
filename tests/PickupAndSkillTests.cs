/*
 * Battle objects are run frame by frame through UnityHost. Helpers build points, enemies and a
 * one-row scene-item table. SceneItemManager spawns pickups on SCENEITEMCREATE at the midpoint of
 * the player's or the enemies' covers. A pickup then credits the player through ADDTEMPITEM, or
 * adds to the grenade count of the enemy that touches it. SuppliesManagement drops a crate for the
 * level's drop row, and skills start from messages sent to SkillSplit, SkillWarnning and
 * SplitChainsEffect. Damage is checked as HP lost from 1000.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using Msg = GameDefine.MessageType;
using Option = SceneItemManager.SceneItemOption;

/// <summary>Scene pickups, the supply drop and the player's skills, run as the battle runs them.</summary>
public class PickupAndSkillTests : EngineTest
{
    static Transform Point(string name, Vector3 pos, Transform parent = null)
    {
        // SetParent keeps the local transform, and setting the world position afterwards places
        // the point at pos whatever the parent's transform.
        var t = new GameObject(name).transform;
        t.SetParent(parent, false);
        t.position = pos;
        return t;
    }

    /// <summary>An enemy of 1000 HP on the Enemy layer, made of the game's classes: its collider, then its EnemyModel, chest at its centre.</summary>
    internal static EnemyModel Enemy(string name, Vector3 pos, int layer = Layers.Enemy)
    {
        // AssertLost subtracts from 1000, so it relies on both HP fields being set to 1000 here.
        // PvpRoleData is created so that pickups have a place to add grenades.
        var go = new GameObject(name);
        go.layer = layer;
        go.transform.position = pos;
        go.AddComponent<SphereCollider>();
        var model = go.AddComponent<EnemyModel>();
        model.PvpRoleData = new PvpRoleData();
        model.BodyPoint = new[] { Point("body", pos, go.transform) };
        model.enemy_HP = model.Enemy_CurrentHp = 1000;
        return model;
    }

    /// <summary>The HP an enemy lost: a skill's whole damage and the 0 to 4 that every hit adds.</summary>
    internal static void AssertLost(float damage, EnemyModel enemy) { Assert.InRange(1000 - enemy.Enemy_CurrentHp, damage, damage + 4); }

    /// <summary>
    /// The table has one row with id 1. renew is the pickup delay text, such as "2|4", and item is
    /// the only entry with weight 100, since both other slots weigh 0.
    /// </summary>
    static CSVReader ItemTable(string renew, int item) { return new CSVReader("scene_item", "d\r\nid#renew#itms_1#items_1_weight#itms_2#items_2_weight#itms_3#items_3_weight\r\n1#" + renew + "#" + item + "#100#403#0#403#0"); }

    /// <summary>
    /// Sends msg with arg through vp_TargetEvent to the handler registered under name on go.
    /// </summary>
    static void Send(GameObject go, string name, Msg msg, object arg) { vp_TargetEvent<Msg, object>.Send(go, name, msg, arg); }

    [Fact]
    public void B12_PickupSpawnsAfterTheRenewDelayAndCreditsThePlayer()
    {
        // The player covers sit at x 0 and x 4, so the player's item appears at their midpoint, x
        // 2.
        var covers = new GameObject("covers").AddComponent<CoversManager>();
        covers.m_selfCovers = new[] { Point("c1", Vector3.zero), Point("c2", new Vector3(4, 0, 0)) };
        var credits = new List<int>();
        vp_GlobalCallback<int> credit = id => credits.Add(id);
        vp_GlobalEvent<int>.Register(EventName.ADDTEMPITEM, credit);
        try
        {
            // With renew 2|4, no item exists at 1.9 s, but one does by 4.1 s.
            SceneItemManager.Instance.LoadConfigData(ItemTable("2|4", 401), "1");
            vp_GlobalEvent<Option>.Send(EventName.SCENEITEMCREATE, Option.Both);
            UnityHost.RunFor(1.9f);
            Assert.Null(Object.FindObjectOfType<SceneItem>());
            UnityHost.RunFor(2.2f);
            SceneItem item = Object.FindObjectOfType<SceneItem>();
            Assert.Equal("Grenade(Clone)", item.name);
            Assert.Same(item, SceneItemManager.Instance.CurrentItem);
            Assert.Equal(new Vector3(2, 0, 0), item.transform.position);

            // A Police-layer collider within reach takes the item on the next frame. It credits id
            // 401 once and clears CurrentItem. The next item follows the delay and is taken at
            // once, because the player still stands there.
            var player = new GameObject("player");
            player.layer = Layers.Police;
            player.AddComponent<SphereCollider>();
            player.transform.position = new Vector3(2, 0, 1.4f);
            UnityHost.Step();
            Assert.Equal(new[] { 401 }, credits);
            Assert.True(item == null && SceneItemManager.Instance.CurrentItem == null);
            UnityHost.RunFor(4.1f);
            Assert.Equal(new[] { 401, 401 }, credits);

            // The enemies' item spawns between their covers and leaves the player's item as it is.
            Object.Destroy(player);
            // With the player gone, the next player item stays, so later steps can show the enemy
            // spawn leaves it untouched.
            UnityHost.RunFor(4.1f);
            SceneItem playerItem = SceneItemManager.Instance.CurrentItem;
            // AddSceneCovers takes in the enemy covers, whose midpoint at z 20 is where the enemy
            // item appears.
            covers.m_enemyCovers = new[] { Point("e1", new Vector3(0, 0, 20)), Point("e2", new Vector3(4, 0, 20)) };
            covers.AddSceneCovers();
            vp_GlobalEvent<Option>.Send(EventName.SCENEITEMCREATE, Option.Enemy);
            UnityHost.RunFor(4.1f);
            SceneItem enemyItem = SceneItemManager.Instance.CurrentEnemyItem;
            Assert.True(enemyItem.transform.position == new Vector3(2, 0, 20) && SceneItemManager.Instance.CurrentItem == playerItem);
            // The enemy who takes it gets its grenade, and the next one after the delay.
            EnemyModel enemy = Enemy("enemy", new Vector3(2, 0, 21));
            // The enemy's collider takes the item on the next frame. One grenade goes to its
            // PvpRoleData, and CurrentItem stays the player's.
            UnityHost.Step();
            Assert.True(enemyItem == null && enemy.PvpRoleData.m_grenadeCount == 1 && SceneItemManager.Instance.CurrentItem == playerItem);
            UnityHost.RunFor(4.1f);
            Assert.Equal(2, enemy.PvpRoleData.m_grenadeCount);
        }
        finally
        {
            vp_GlobalEvent<int>.Unregister(EventName.ADDTEMPITEM, credit);
            // Reloads the table with renew -1 so the 2|4 delay set above does not carry on.
            SceneItemManager.Instance.LoadConfigData(ItemTable("-1", 401), "1");
        }
    }

    [Fact]
    public void B13_SupplyCrateFallsShrinksBreaksAndShowsItsReward()
    {
        // levelNum selects the level_drop row and is restored in finally.
        int level = GlobalLevelData.Instance.levelNum;
        var shown = new List<string>();
        vp_GlobalCallback<string> show = s => shown.Add(s);
        vp_GlobalEvent<string>.Register(EventName.WEAPON_SHOW, show);
        try
        {
            // level_drop row 3: enemy 3_1_enemy1, 2.5 s, point 1, reward 1106040|7
            GlobalLevelData.Instance.levelNum = 3;
            var root = new GameObject("supplies");
            // The crate falls from CreatePoint1 at height 15 toward its child TerminaPoint at the
            // origin.
            Point("TerminaPoint", Vector3.zero, Point("CreatePoint1", new Vector3(0, 15, 0), root.transform));
            root.AddComponent<SuppliesManagement>();
            // Only kills of 3_1_enemy1, the row's enemy, count, and its repeated kill still yields
            // a single crate. The crate appears 2.5 s later, between 2.4 and 2.6 s.
            foreach (string id in new[] { "3_1_enemy2", "3_1_enemy1", "3_1_enemy1" })
                vp_GlobalEvent<string>.Send(EventName.CREATA_DROP_PROPS_REWARD, id);
            UnityHost.RunFor(2.4f);
            Assert.Null(Object.FindObjectOfType<sceneSupplies>());
            UnityHost.RunFor(0.2f);
            sceneSupplies crate = Assert.Single(Object.FindObjectsOfType<sceneSupplies>());
            Assert.InRange(crate.transform.position.y, 14.7f, 15f);
            Assert.True(crate.transform.Find("Weaponsbox").gameObject.activeSelf);
            Assert.False(crate.transform.Find("Propsbox").gameObject.activeSelf);
            // Over five seconds the crate reaches the ground, and the parachute's animator enters
            // its shrink state.
            UnityHost.RunFor(5);
            Assert.InRange(crate.transform.position.y, 0f, 0.2f);
            Assert.True(crate.transform.Find("Parachute").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("shrink"));

            // An explosion through AttackMulti, with every layer in its mask and centred one unit
            // from the crate, breaks it. The weapon show popup opens with the row's reward, the
            // collider turns off and the crate deactivates within 1.1 s.
            BattleUtil.AttackMulti(new DamageInfo(null, DamageInfo.DamageType.PlayerExplosion, Point("blast", new Vector3(0, 0, -1)), 10), 2, ~0);
            Assert.Equal("e_WeaponShowBoard(Clone)", PopUiManager.GetInstance().CurPop.name);
            Assert.Equal(new[] { "1106040|7" }, shown);
            Assert.False(crate.GetComponent<BoxCollider>().enabled);
            UnityHost.RunFor(1.1f);
            Assert.False(crate.gameObject.activeSelf);
            // The next drop takes the broken crate from the pool, whole again.
            ResoucesLoading.Instance.Instantiate(ResoucesLoading.SCENESUPPLIES, Vector3.zero, Quaternion.identity);
            BattleUtil.AttackMulti(new DamageInfo(null, DamageInfo.DamageType.PlayerExplosion, Point("blast", new Vector3(0, 0, -1)), 10), 2, ~0);
            Assert.Equal(2, shown.Count);
        }
        finally
        {
            vp_GlobalEvent<string>.Unregister(EventName.WEAPON_SHOW, show);
            GlobalLevelData.Instance.levelNum = level;
            PopUiManager.GetInstance().Close();
        }
    }

    [Fact]
    public void B14_SkillSplitFiresFansOfSixForFiveSeconds()
    {
        // SkillSplit fires from the hand at the origin toward this sight point on the z axis.
        vp_GlobalCallbackReturn<Vector3> aim = () => new Vector3(0, 0, 10);
        vp_GlobalEventReturn<Vector3>.Register(EventName.GETSIGHTPOINT, aim);
        try
        {
            var split = new GameObject("split").AddComponent<SkillSplit>();
            split.transform.position = new Vector3(5, 0, 0);
            // The skill message starts the volleys, and the first bullets appear between 0.6 and
            // 0.7 s.
            Send(split.gameObject, "TargetMessageType", Msg.MSG_CREAFESKILLEFFECT, new SkillInfo { m_ReleaseTransform = Point("hand", Vector3.zero) });
            var bullets = new HashSet<SkillSplitBullet>();
            Pump(() => { bullets.UnionWith(Object.FindObjectsOfType<SkillSplitBullet>()); return bullets.Count > 0; });
            Assert.InRange(Time.time, 0.6f, 0.7f);
            // Yaw is folded into -180 to 180 and rounded, so one volley's six bullets read -15 to
            // 10 in steps of 5.
            Assert.Equal(new[] { -15f, -10, -5, 0, 5, 10 }, bullets.Select(b => (float)System.Math.Round((b.transform.eulerAngles.y + 180) % 360 - 180)).OrderBy(y => y));
            Assert.All(bullets, b => Assert.Equal(Vector3.zero, b.transform.position));
            // Frames run until SkillSplit destroys itself at about 5.5 s, gathering every bullet
            // seen: 31 volleys of six.
            while (split != null) { UnityHost.Step(); bullets.UnionWith(Object.FindObjectsOfType<SkillSplitBullet>()); }
            Assert.InRange(Time.time, 5.5f, 5.6f);
            Assert.Equal(31 * 6, bullets.Count);
        }
        finally { vp_GlobalEventReturn<Vector3>.Unregister(EventName.GETSIGHTPOINT, aim); }
    }

    [Fact]
    public void B14_SplitBulletFliesAndDamagesTheEnemyItTouches()
    {
        EnemyModel enemy = Enemy("enemy", new Vector3(0, 0, 4));
        // The trail stays off until MSG_INITDAMAGEDATA arms the bullet.
        GameObject bullet = ResoucesLoading.Instance.Instantiate(ResoucesLoading.SKILLBULLET, Vector3.zero, Quaternion.identity);
        Assert.False(bullet.transform.Find("ef_fenliedan_tuowei").gameObject.activeSelf);
        // The blast sweeps 0.01 ahead and, as in Unity, skips what its sphere already holds.
        Send(bullet, "TargetMessageType", Msg.MSG_INITDAMAGEDATA, new SkillInfo { m_skill_damage = 120.7f, m_damage_scale = 0.495f, mres_Hit_body_sound = "hit" });
        Assert.True(bullet.transform.Find("ef_fenliedan_tuowei").gameObject.activeSelf);
        // Four frames carry the bullet to z 3, still short of the enemy at z 4, so there is no
        // damage yet. On the fifth frame it hits, costing 120 to 124 HP from damage 120.7, and is
        // destroyed.
        UnityHost.RunFrames(4);
        Assert.Equal(new Vector3(0, 0, 3), bullet.transform.position);
        Assert.Equal(1000f, (float)enemy.Enemy_CurrentHp);
        UnityHost.Step();
        AssertLost(120, enemy);
        Assert.True(bullet == null);
    }

    [Fact]
    public void B14_WarningFollowsTheSightPointThenStrikesThere()
    {
        Vector3 sight = Vector3.zero;
        vp_GlobalCallbackReturn<Vector3> aim = () => sight;
        vp_GlobalEventReturn<Vector3>.Register(EventName.GETSIGHTPOINT, aim);
        // A marker created without a message uses SkillManager's current skill, which is set here
        // and cleared in finally.
        SkillManager.GetInstance().SetCurSkillInfo(new SkillInfo { m_skill_damage = 80.9f, m_damage_scale = 3, m_skill_duration = 1, mres_hit_effect = "ef_hongzha_baozha", mres_Hit_body_sound = "bomb" });
        try
        {
            EnemyModel near = Enemy("near", new Vector3(10, 0, 3)), far = Enemy("far", Vector3.zero);
            var mark = new GameObject("mark").AddComponent<SkillWarnning>();
            // The marker follows the sight point each frame and strikes between 1.9 and 2.1 s at
            // its last position, (10,0,1). That hits near, 2 away, but not far, about 10 away.
            UnityHost.RunFor(1);
            sight = new Vector3(10, 0, 1);
            UnityHost.RunFor(0.9f);
            Assert.Equal(sight, mark.transform.position);
            Assert.Equal(1000f, (float)near.Enemy_CurrentHp);
            UnityHost.RunFor(0.2f);
            Assert.True(mark == null);
            Assert.Equal(sight, GameObject.Find("ef_hongzha_baozha(Clone)").transform.position);
            AssertLost(80, near);
            Assert.Equal(1000f, (float)far.Enemy_CurrentHp);
            // The hit effect is removed within the next second.
            UnityHost.RunFor(1);
            Assert.Null(GameObject.Find("ef_hongzha_baozha(Clone)"));

            // A strike message brings its own skill and strikes at once where the marker stands.
            mark = new GameObject("mark").AddComponent<SkillWarnning>();
            // Sent as GlobalMessageType, the strike uses this message's damage 5 rather than the
            // current skill's 80.9, and hits far at the origin.
            Send(mark.gameObject, "GlobalMessageType", Msg.MSG_DAWNLIGHTCREATE, new SkillInfo { m_skill_damage = 5, m_damage_scale = 3, mres_hit_effect = "ef_hongzha_baozha", mres_Hit_body_sound = "bomb" });
            AssertLost(5, far);
        }
        finally
        {
            vp_GlobalEventReturn<Vector3>.Unregister(EventName.GETSIGHTPOINT, aim);
            SkillManager.GetInstance().SetCurSkillInfo(null);
        }
    }

    [Fact]
    public void B14_ChainsGoToEachTargetWithAClearPath()
    {
        // a and b are in open view, d stands behind b on the z axis and c behind the wall at x -3.
        // The target list also holds a null entry.
        EnemyModel a = Enemy("a", new Vector3(5, 0, 0)), b = Enemy("b", new Vector3(0, 0, 5));
        EnemyModel behindB = Enemy("d", new Vector3(0, 0, 10)), behindWall = Enemy("c", new Vector3(-6, 0, 0));
        new GameObject("wall").AddComponent<BoxCollider>().transform.position = new Vector3(-3, 0, 0);
        var info = new SkillInfo { m_skill_duration = 2, mres_prefab_name = "ef_shandianlian" };
        info.m_TargetTraList.AddRange(new[] { a.transform, null, b.transform, behindWall.transform, behindB.transform });
        var chains = new GameObject("chains").AddComponent<SplitChainsEffect>();
        // Three chains start at the origin. The null entry and the walled-off c get none, while d
        // still gets one, so b in the way does not block it. m_tarPosition ends at d, the last
        // target, and the release transform becomes the chains object.
        Send(chains.gameObject, "TargetMessageType", Msg.MSG_CREAFESKILLEFFECT, info);
        Transform[] effects = Object.FindObjectsOfType<Transform>().Where(t => t.name == "ef_shandianlian(Clone)").ToArray();
        Assert.Equal(3, effects.Length);
        Assert.All(effects, t => Assert.Equal(Vector3.zero, t.position));
        Assert.Equal(new Vector3(0, 0, 10), info.m_tarPosition);
        Assert.Same(chains.transform, info.m_ReleaseTransform);
        // With m_skill_duration 2, the chains object destroys itself between 2.9 and 3.1 s.
        UnityHost.RunFor(2.9f);
        Assert.False(chains == null);
        UnityHost.RunFor(0.2f);
        Assert.True(chains == null);
    }
}

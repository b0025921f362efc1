/*
 * Checks that hammer parts answer the global Transform queries only while their objects exist,
 * that vehicle effect events switch the matching child effects on and all of them off, and that
 * PvP team kills are credited to the opposite team with one count-change event for each add.
 */
using UnityEngine;
using Xunit;

public class BattleTests : EngineTest
{
    [Fact]
    public void B9_HammerPartsAnswerUntilDestroyedAndEffectsFollowEvents()
    {
        var barrel = new GameObject("barrel");
        barrel.AddComponent<Animation>();
        barrel.AddComponent<HammerBarrel>().PlayerAni();
        var turret = new GameObject("turret").AddComponent<HammerTurret>();
        Assert.Same(barrel.transform, vp_GlobalEventReturn<Transform>.Send(EventName.GET_BARREL));
        Assert.Same(turret.transform, vp_GlobalEventReturn<Transform>.Send(EventName.GET_TURRET));
        Assert.True(barrel.GetComponent<Animation>().isPlaying);
        // Unity destroys objects at the end of the frame, so Step is needed before the queries
        // return null.
        Object.Destroy(barrel);
        Object.Destroy(turret.gameObject);
        UnityHost.Step();
        Assert.Null(vp_GlobalEventReturn<Transform>.Send(EventName.GET_BARREL));
        Assert.Null(vp_GlobalEventReturn<Transform>.Send(EventName.GET_TURRET));

        GameObject effect = Open("Vehicle/VehicleEffect");
        UnityHost.Step();
        // The fire and victory events switch on poshui2 and yanhua, while poshui1 stays off.
        vp_GlobalEvent<GameDefine.E_VehicleEffectType>.Send(EventName.VEHICLE_EFFECT, GameDefine.E_VehicleEffectType.E_Fire);
        vp_GlobalEvent<GameDefine.E_VehicleEffectType>.Send(EventName.VEHICLE_EFFECT, GameDefine.E_VehicleEffectType.E_Victory);
        Assert.True(effect.transform.Find("ef_Hammer_poshui2").gameObject.activeSelf);
        Assert.True(effect.transform.Find("ef_yanhua").gameObject.activeSelf);
        Assert.False(effect.transform.Find("ef_Hammer_poshui1").gameObject.activeSelf);
        vp_GlobalEvent.Send(EventName.VEHICLE_EFFECT_CLOSE);
        // The close event leaves every child effect off.
        foreach (Transform child in effect.transform) Assert.False(child.gameObject.activeSelf);
    }

    [Fact]
    public void G3_TeamKillsScoreForTheOtherTeam()
    {
        int changes = 0;
        vp_GlobalCallback changed = () => changes++;
        vp_GlobalEvent.Register(EventName.CHANGE_PVP_COUNT, changed);
        PVPGameStatistics.ClearData();
        PVPGameStatistics.addTeamKillNum(EnemyModel.E_PVP_TEAM.Enemy);
        PVPGameStatistics.addTeamKillNum(EnemyModel.E_PVP_TEAM.Enemy);
        PVPGameStatistics.addTeamKillNum(EnemyModel.E_PVP_TEAM.Player);
        PVPGameStatistics.addTeamKillNumDebug(3);
        vp_GlobalEvent.Unregister(EventName.CHANGE_PVP_COUNT, changed);
        // Two kills given with Enemy plus the debug 3 credit Player with 2 + 3 = 5, and the one
        // given with Player credits Enemy with 1.
        Assert.Equal(5, (int)PVPGameStatistics.GetTeamKillNum(EnemyModel.E_PVP_TEAM.Player));
        Assert.Equal(1, (int)PVPGameStatistics.GetTeamKillNum(EnemyModel.E_PVP_TEAM.Enemy));
        // Each of the four adds raised CHANGE_PVP_COUNT once.
        Assert.Equal(4, changes);
        PVPGameStatistics.ClearData();
        Assert.Equal(0, (int)PVPGameStatistics.GetTeamKillNum(EnemyModel.E_PVP_TEAM.Player));
    }
}

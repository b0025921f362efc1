/// <summary>
/// Mission types: the values of the level table's obj_N_type columns.
/// </summary>
public class GlobalLevelConstValue
{
    /// <summary>
    /// These values must match the numbers written in the level table's obj_N_type columns.
    /// Renumbering one changes which mission every existing level row asks for.
    /// </summary>
    public const int MissionTypeAllEnemyDied = 1;      //消灭所有敌人
    public const int MissionTypeContinueKill = 2;      //连杀
    public const int MissionTypeHeadShot = 3;          //爆头
    public const int MissionTypeHitCrate = 4;          //打爆油桶
    public const int MissionTypeGrenadeHeadShot = 5;   //爆头手雷兵
    public const int MissionTypeSnipeHeadShot = 6;     //爆头狙击兵
    public const int MissionTypeHpPrecent = 7;         //血量百分比
    public const int MissionTypetTimeLimit = 8;        //限时通关
    public const int MissionTypeUseGrenade = 9;        //使用手雷
    public const int MissionTypeUseHpItem = 10;        //使用治疗
    public const int MissionTypeUseRPG = 11;           //使用火箭筒
    public const int MissionTypeAddHpHeadShot = 12;    //爆头医疗兵
    public const int MissionTypeRPGHeadShot = 13;      //爆头火箭兵
    public const int MissionTypeMachiGunHeadShot = 14; //爆头机枪兵
    public const int MissionTypeUseSpecWeap = 15;      //仅使用某种武器
    public const int MissionTypeHostageNotHurt = 16;   //未伤害人质
    public const int MissionTypeTimeEnd = 17;          //坚持到时间结束
}

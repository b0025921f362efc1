/// <summary>
/// The game's shared enums, constants and types.
/// </summary>
public class GameDefine
{
    //多语言列名, GAME_LANGUAGE 为其下标
    public static string[] GamelanDir = { "CN", "EN" };
    public static int GAME_LANGUAGE = 0;

    //签到活动, as the SDK's sign_in entry gave it
    public static UDAct SIGN_ACT;

    //物品类型, the values of the items_type columns
    public enum EN_ObjectType
    {
        ObjectGold = 0,
        ObjectDiamond = 1,
        ObjectItem = 2,
        ObjectHonor = 3,
    }

    //计价单位
    public enum EN_UnitType
    {
        UnitRMB,
        UnitDiamond,
        UnitGold,
    }

    //奖励物品
    public struct ObjectInfo
    {
        public int objectId;
        public EN_ObjectType objectType;
        public int objectNum;
    }

    //全局消息
    public enum MessageType
    {
        E_PlayerDead,
        //技能: 释放, 打断, 分裂弹销毁, 子弹伤害数据
        MSG_CREAFESKILLEFFECT,
        MSG_BREAKSKILL,
        MSG_SPLITDESTORY,
        MSG_INITDAMAGEDATA,
        //空袭标记: 轰炸, 销毁
        MSG_DAWNLIGHTCREATE,
        MSG_DAWNLIGHTDESTORY,
        //单条闪电链
        MSG_SINGLELIGHTCHAIN,
        //场景物体被摧毁
        MSG_DESTORYSCENEOBJ,
    }

    //战斗行为事件
    public enum ActionEvent
    {
        Event_Victory,
        Event_Dead,
    }

    //PVP队伍
    public enum PVP_Define
    {
        PlayerTeam,
        EnemyTeam,
        AllTeam,
    }

    //PVP对手来源
    public enum PVP_MODE
    {
        P_matching,
        P_robot,
    }

    //每日数据类型
    public enum DailyDataType
    {
        e_killNum,
        e_headShoot,
    }

    //载具关卡特效
    public enum E_VehicleEffectType
    {
        E_Smoke,
        E_Fire,
        E_Fail,
        E_Victory,
    }

    //战斗状态
    public enum E_GameState
    {
        E_GamePlay,
        E_Dead,
        E_GameOver,
    }

    //冒险关卡模式, the values of the level table's mode column
    public enum E_ADVMode
    {
        Normal = 0,
        Vehicle = 1,
    }

    //AI行为状态, kept in a tree's m_ActType
    public enum AIActType
    {
        E_Idle,
        E_Move,
        E_Attack,
    }
}

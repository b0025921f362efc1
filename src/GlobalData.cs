using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// State shared across scenes.
/// </summary>
public class GlobalData
{
    //当前PVP玩法, the id of its PVP_mode row
    public static int CurPvpType = 1;
    public static GameDefine.PVP_MODE CurPvpMode = GameDefine.PVP_MODE.P_matching;
    public static string m_playername;
    public static ObscuredFloat m_pvpPlayerHp;
    //匹配对手的数值是系数还是绝对值
    public static bool m_isPvpCoeMatch;
    public static int m_pvpEnemyIndex;
    //载具关卡难度
    public static AdvEntryMode CurAdvMode = AdvEntryMode.EASY;
    //当前可打的弱点
    public static int m_weakSpotIndex;
    public static bool m_weakSpotAttack;
}

//冒险难度
public enum AdvEntryMode
{
    EASY,
    MIDDLE,
    HARD,
}

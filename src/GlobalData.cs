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
}

/*
 * Holds the level being played and the game mode in one shared instance, created on first use.
 * levelNum is the current level and m_maxLevelNum the highest opened one. Both reach the level
 * table through GetAdventrureLevelId, which turns a level number into its row id. The mode changes
 * only through SetModeType and is read back as the enum or as its name.
 */
using CodeStage.AntiCheat.ObscuredTypes;

//游戏模式
public enum EN_MODETYPE
{
    E_Adventure,
    E_PVP,
    E_PvpAsyn,
    E_Infinite,
    E_Golden1,
    E_Golden2,
    E_Golden3,
}

/// <summary>
/// The level being played and its mode.
/// </summary>
public class GlobalLevelData
{
    private static GlobalLevelData m_instance;

    public static GlobalLevelData Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GlobalLevelData();
            }
            return m_instance;
        }
    }

    //每章的关卡数
    public const int LEVELS_PER_CHAPTER = 2;

    //当前关卡
    public ObscuredInt levelNum = 1;
    //已开启的最高关卡
    public int m_maxLevelNum = 1;

    private EN_MODETYPE m_curModeType = EN_MODETYPE.E_Adventure;

    public EN_MODETYPE CurModeType
    {
        get { return m_curModeType; }
    }

    public void SetModeType(EN_MODETYPE _type)
    {
        m_curModeType = _type;
    }

    public void SetScrollLevelCount(int _count)
    {
    }

    public int GetStageNumber()
    {
        return levelNum;
    }

    //载具关卡的难度, the level table's vehicle_mode
    public AdvEntryMode GetVehicleLevelMode(int _levelNum)
    {
        // The column's integer is cast straight to AdvEntryMode, so 0 is EASY, 1 MIDDLE and 2
        // HARD.
        return (AdvEntryMode)level.Instance().getIntById(GetAdventrureLevelId(_levelNum), "vehicle_mode");
    }

    public string GetMaxLevelName()
    {
        return level.Instance().getById(GetAdventrureLevelId(m_maxLevelNum), "name");
    }

    public string GetCurModeTypeName()
    {
        return m_curModeType.ToString();
    }

    //关卡所在章节, 1-based
    public int GetLevelPageEx(int _levelNum)
    {
        // Two levels make a chapter: levels 1 and 2 give (0 or 1) / 2 + 1 = 1, and level 3 gives 2
        // / 2 + 1 = 2.
        return (_levelNum - 1) / LEVELS_PER_CHAPTER + 1;
    }

    //冒险关卡在level表中的id
    public static string GetAdventrureLevelId(int _levelNum)
    {
        return _levelNum.ToString();
    }
}

/// <summary>
/// The adventure screen.
/// </summary>
public class AdventureUIManager
{
    //每关的任务数
    public const int MaxMissionNum = 3;

    //关卡模式 (GameDefine.E_ADVMode), the level table's mode
    public static int GetLevelModeById(int _levelNum)
    {
        return level.Instance().getIntById(GlobalLevelData.GetAdventrureLevelId(_levelNum), "mode");
    }
}

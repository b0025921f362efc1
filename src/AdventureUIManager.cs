/// <summary>
/// The adventure screen.
/// </summary>
public class AdventureUIManager
{
    //每关的任务数
    public const int MaxMissionNum = 3;
}

/// <summary>
/// The player's missions.
/// </summary>
public class MissionDataManager
{
    //任务类型
    public enum EN_MissionType
    {
        e_attMonthDay,
    }
}

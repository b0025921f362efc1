/// <summary>
/// State shared across scenes.
/// </summary>
public class GlobalData
{
    //当前PVP玩法, the id of its PVP_mode row
    public static int CurPvpType = 1;
}

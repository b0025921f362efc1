//财富活动的文字
public class MoneyActivityConst
{
    /// <summary>
    /// The text ends in a full-width colon, so a number can follow it.
    /// </summary>
    public const string str4 = "剩余钻石：";
}

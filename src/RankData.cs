//排行榜数据
public class RankData
{
    /// <summary>
    /// Rank position, shown name and score of one rank list entry.
    /// </summary>
    public int m_netRank;
    public string m_nikeName;
    public int m_netScore;
}

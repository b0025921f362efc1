/// <summary>
/// Pairs an integer id with an integer count.
/// </summary>
public class SGood
{
    public int m_id;
    public int m_count;
}

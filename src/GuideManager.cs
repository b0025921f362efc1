/// <summary>
/// The battle's guide steps.
/// </summary>
public class GuideManager
{
    private static GuideManager m_instance;

    public static GuideManager Instance()
    {
        if (m_instance == null)
        {
            m_instance = new GuideManager();
        }
        return m_instance;
    }

    //当前引导id, 0 when none is going on
    public int GetCurrentID()
    {
        return 0;
    }
}

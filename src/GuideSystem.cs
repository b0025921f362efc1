/// <summary>
/// The new player's guide and its current step.
/// </summary>
public class GuideSystem
{
    private static GuideSystem m_instance;

    public static GuideSystem Instance()
    {
        if (m_instance == null)
        {
            m_instance = new GuideSystem();
        }
        return m_instance;
    }

    private int m_step = 1;

    public int getStep()
    {
        return m_step;
    }
}

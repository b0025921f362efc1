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

    //第一关航母开怀引导还没出过
    public static bool m_level1BossIsShow = true;

    //引导开着: a new stage of the level turns it off (DisableGuide), and so does the level's end
    private bool m_isGuideEnable = true;

    public bool IsGuideEnable()
    {
        return m_isGuideEnable;
    }

    public void DisableGuide()
    {
        m_isGuideEnable = false;
    }

    public void closeGuide()
    {
        m_isGuideEnable = false;
    }
}

using SimpleJSON;

/// <summary>
/// Keeps the push settings that the SDK's network callback hands over.
/// </summary>
public class PushManager
{
    private static PushManager m_instance;

    public static PushManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new PushManager();
            }
            return m_instance;
        }
    }

    public JSONNode m_config;

    public void GetConfig(JSONNode _node)
    {
        m_config = _node;
    }
}

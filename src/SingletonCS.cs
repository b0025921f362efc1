/// <summary>
/// A plain C# singleton: the first use of Instance makes the one object, which lives on.
/// </summary>
public class SingletonCS<T> where T : class, new()
{
    private static T m_instance;

    public static T Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new T();
            }
            return m_instance;
        }
    }
}

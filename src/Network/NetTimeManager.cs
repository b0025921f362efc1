using System;

/// <summary>
/// Holds the server's time that AttendanceMonth reads.
/// </summary>
public class NetTimeManager
{
    private static NetTimeManager m_instance;

    public DateTime m_netTime;

    public static NetTimeManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new NetTimeManager();
            }
            return m_instance;
        }
    }
}

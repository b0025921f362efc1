using System;
using Network;

/// <summary>
/// Holds the server's time as last asked with command 1015.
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

    /// <summary>
    /// call gets true once m_netTime holds the server's time, false when the request failed.
    /// </summary>
    public void RequestNetTime(Action<bool> call)
    {
        NetUtil.Instance.GetNetTime((uint _cmd, byte[] _content) =>
        {
            bj.GetServerTimeRes _res = PackCodec.Deserialize<bj.GetServerTimeRes>(_content);
            bool _isSucess = _res != null && _res.RetCode == 0;
            if (_isSucess)
            {
                m_netTime = HttpUtility.StrToDateTime(_res.server_time.ToString());
            }
            if (call != null) call(_isSucess);
        }, 2, false);
    }
}

//服务器开启的活动: its status (1 open) and its window
public class UDAct
{
    public int m_status;
    public string m_beginTime;
    public string m_endTime;
}

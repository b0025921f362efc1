/// <summary>
/// Tells which kind of level is being played.
/// </summary>
public class GameModeManager
{
    private static GameModeManager m_instance;

    public static GameModeManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new GameModeManager();
            }
            return m_instance;
        }
    }

    public bool m_isVehicleMode;

    //载具关卡
    public bool IsVehicleMode()
    {
        return m_isVehicleMode;
    }
}

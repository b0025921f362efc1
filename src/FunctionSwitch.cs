/*
 * Holds global build and runtime switches as static fields, several read from the BUILD_CONFIG and
 * GAME_CONFIG CSV tables when the class is first used. C# runs static field initializers in
 * textual order, so BUILD_CONFIG and GAME_CONFIG are loaded before VERSION, SERVER_ADDRESS,
 * m_isGuide and SDK read from them.
 */
using UnityEngine;

public static class FunctionSwitch
{
    public static string BUGLYID = "YOUR_BUGLY_APP_ID";

    public static string AUDIOMGR = "AudioMgr";

    public static string DATAEYEID =   "";
    public static string TALKINGGAMEID =   "";

    public static string PLATFORM
    {
        get
        {
            // In the Windows editor the property reports Android, so editor runs take the Android
            // path; other platforms return their own enum name.
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                return RuntimePlatform.Android.ToString();
            }
            else
            {
                return Application.platform.ToString();
            }
        }
    }
   



    private static CSVReader BUILD_CONFIG = ConfigManager.GetCsvData("BUILD_CONFIG");
    //游戏配置文件
    public static CSVReader GAME_CONFIG = ConfigManager.GetCsvData("GAME_CONFIG");

    public static string VERSION = GAME_CONFIG.getById("001", "gameversion");

    /// <summary>
    /// Row 001 of GAME_CONFIG, column server_address: when set, every ServerAdress address uses it.
    /// </summary>
    public static string SERVER_ADDRESS = GAME_CONFIG.getById("001", "server_address");

    public static bool DATAREPORTCLOSE = false;//数据统计,true关闭，false开启

    public static bool XLCWDATA = false;
    public static bool FALLBULLETSHELL = false;  //枪壳下落

    //兼容老项目发布，编码命名规则相反
    public static bool m_isGuide = BUILD_CONFIG.getInt(0, "isGuide") <= 0 ? false : true; 

    /// <summary>
    /// Like m_isGuide, reads the first data row, index 0, of BUILD_CONFIG.
    /// </summary>
    public static int SDK = BUILD_CONFIG.getInt(0, "sdk");

    public static bool m_isDebug = Debug.isDebugBuild; 

    public static string UID = SystemInfo.deviceUniqueIdentifier;

    //SDK用户试用代码
    public static string CHANNEL = "999"; 

    public static string CHANNEL_NAME = "电脑"; 

    public static string MAC_ADDRESS = "abcd"; 

    public static string GAMEID = "17";

    public static bool PHONE_EVENT = false;
}

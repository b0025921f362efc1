/*
 * Holds a plain store-entry record and the network helpers. ServerAdress picks the base server
 * address, builds per-service addresses from it, and wraps an Encryption instance plus zlib
 * decompression for payloads. PortMgr lists port-and-path suffixes.
 */
using UnityEngine;

public class HStoreData  
{
    public BuyManager.EN_KindType KindID;

    public string KindName;
	
	public float Price;
	
	public float SalePrice;
	
	public float SalePercent;
	
	public int GoodTag;
}


public class ServerAdress
{
    private static string m_alladdress;
    private static bool m_change = false;
    
    //test add
    private static string testAddress = "http://192.168.1.252";
    
    //outter
    private static string ipAddress = "http://203.0.113.2";
    private static string hostAddress = "http://game-server.example";
    
    static Encryption encryption = new Encryption();

    public static string AllAddress
    {
        get {
			// A configured SERVER_ADDRESS wins unless it is empty or "-1"; otherwise debug builds
			// use the test address and release builds choose by m_change.
			if(!string.IsNullOrEmpty(FunctionSwitch.SERVER_ADDRESS) && FunctionSwitch.SERVER_ADDRESS != "-1") return FunctionSwitch.SERVER_ADDRESS;
			if(FunctionSwitch.m_isDebug){
				m_alladdress = testAddress;
			}else{
				if(!m_change){
					m_alladdress = ipAddress;
				}else{
					m_alladdress = hostAddress;
				}
			}
            return m_alladdress;
        }
        // Assigning any value only flips m_change, so the next get returns the other release
        // address; the assigned value is ignored, and in debug mode nothing changes.
        set
        {
			if(!FunctionSwitch.m_isDebug){
				m_change = !m_change;
				if(m_alladdress == ipAddress){
					m_alladdress = hostAddress;
				}else{
					m_alladdress = ipAddress;
				}
			}
        }
    }

    public static string PVPAddress
    {
        get
        {
            // Each service address appends a fixed port and path to whatever AllAddress returns at
            // call time, so a switch or an override applies to all of them.
            return ServerAdress.AllAddress + ":8100/bj";
        }
    }

    public static string EndlessMarchAddress
    {
        get
        {
            return ServerAdress.AllAddress + ":9080/";
        }
    }

    public static string TimeServerAddress
    {
        get
        {
            return ServerAdress.AllAddress + ":9300/xlfps";
        }
    }


    public static byte[] DataEncrypt(string content)
    {
		// Encodes the text as UTF-8 before encrypting it.
		return encryption.Encrypt(System.Text.Encoding.UTF8.GetBytes(content));
    }

    public static byte[] DataDecode(byte[] datas)
    {
        // Drops the last byte before decrypting, so 17 bytes received give 16 to Decrypt.
        byte[] newBytes = new byte[datas.Length - 1];
        for (int i = 0; i < datas.Length - 1; i++)
        {
            newBytes[i] = datas[i];
        }
        return encryption.Decrypt(newBytes);
    }


    public static byte[] Uncompress(byte[] datas)
    {
        // Expects zlib-framed data, as read by Ionic.Zlib's ZlibStream.
        return Ionic.Zlib.ZlibStream.UncompressBuffer(datas);
    }
}


public class PortMgr
{
    public static string CollectGetReward = "9080/collect_get_reward";
    
    public static string CollectRewardStatus = "9080/collect_reward_status";
    
    public static string FpsUserInfo = "9080/fps_user_info";
}

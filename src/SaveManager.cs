using System;
using UnityEngine;

/// <summary>
/// Saves and loads the player's records through PlayerPrefs.
/// </summary>
public class SaveManager
{
    private static SaveManager m_instance;

    public static SaveManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new SaveManager();
            }
            return m_instance;
        }
    }

    public float GetHonor()
    {
        return PlayerPrefs.GetFloat("Honor", 0);
    }

    public void SaveHonor(float _honor)
    {
        PlayerPrefs.SetFloat("Honor", _honor);
    }

    public void SaveGameData(GameData _data)
    {
        PlayerPrefs.SetInt("KillNum", _data.m_KillNum);
        PlayerPrefs.SetInt("HeadShootNum", _data.m_HeadShootNum);
    }

    public GameData LoadGameData()
    {
        GameData data = new GameData();
        data.m_KillNum = PlayerPrefs.GetInt("KillNum", 0);
        data.m_HeadShootNum = PlayerPrefs.GetInt("HeadShootNum", 0);
        return data;
    }

    //每日数据, kept per day
    public void addDailyDataByType(GameDefine.DailyDataType _type, int _num)
    {
        string key = DailyKey(_type);
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + _num);
    }

    public static string DailyKey(GameDefine.DailyDataType _type)
    {
        return "DailyData_" + _type + "_" + DateTime.Now.ToString("yyyyMMdd");
    }

    //最高连杀
    public static void saveCommboNum(int _num)
    {
        PlayerPrefs.SetInt("CommboNum", _num);
    }
}

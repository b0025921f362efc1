/*
 * Reads and writes the player's saved records as PlayerPrefs keys through a lazily created
 * SaveManager, while ModeData holds one mode's cleared-gate count in memory. Each getter returns 0
 * or an empty string when its key was never saved. Daily counters and the total attendance days
 * are updated by reading, adding and writing back. The cost setters instead take a new total that
 * the caller has already added up. The drop-id range is kept as one comma-separated string and is
 * parsed into a list when asked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//一种模式的进度
public class ModeData
{
    /// <summary>
    /// Kept in memory only; nothing in SaveManager writes it to PlayerPrefs.
    /// </summary>
    public int m_throughGate;

    //已通关的关卡数
    public int GetThroughGateNumber()
    {
        return m_throughGate;
    }
}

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

    //各模式进度, by EN_MODETYPE
    public ModeData[] ModeGroup = { new ModeData(), new ModeData(), new ModeData(), new ModeData(), new ModeData(), new ModeData(), new ModeData() };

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
        // Writes the same keys that LoadGameData reads, so saving and then loading returns both
        // counts.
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
        // Adds to today's counter, so _num 3 on a counter at 5 stores 8.
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + _num);
    }

    public static string DailyKey(GameDefine.DailyDataType _type)
    {
        // The key holds the enum name and then eight digits of year, month and day, so a new local
        // date starts a fresh counter at 0 while older keys remain.
        return "DailyData_" + _type + "_" + DateTime.Now.ToString("yyyyMMdd");
    }

    //累计消耗
    public float LoadCostGold()
    {
        // Cost totals are stored as floats.
        return PlayerPrefs.GetFloat("CostGold", 0);
    }

    public float LoadCostDiamond()
    {
        return PlayerPrefs.GetFloat("CostDiamond", 0);
    }

    //累计充值
    public float LoadCostMoney()
    {
        return PlayerPrefs.GetFloat("CostMoney", 0);
    }

    public void SaveCostMoney(float _num)
    {
        // Stores the total it is given, not an increment; SdkManager passes LoadCostMoney() plus
        // the price.
        PlayerPrefs.SetFloat("CostMoney", _num);
    }

    public void SaveCostDiamond(float _num)
    {
        // Also takes a total; DiamondsChange passes the old total plus the amount spent.
        PlayerPrefs.SetFloat("CostDiamond", _num);
    }

    public void SaveUID(int _uid)
    {
        PlayerPrefs.SetInt("UID", _uid);
    }

    public void SavePlayerNetName(string _name)
    {
        PlayerPrefs.SetString("PlayerNetName", _name);
    }

    //收集活动
    public int GetCollectActID()
    {
        return PlayerPrefs.GetInt("CollectActID", 0);
    }

    public void SaveCollectActID(int _id)
    {
        PlayerPrefs.SetInt("CollectActID", _id);
    }

    public int GetCollectDropID()
    {
        return PlayerPrefs.GetInt("CollectDropID", 0);
    }

    public void SaveCollectDropID(int _id)
    {
        PlayerPrefs.SetInt("CollectDropID", _id);
    }

    //宝箱ID, each followed by ','
    public string GetCollectDropIDRange()
    {
        return PlayerPrefs.GetString("CollectDropIDRange", string.Empty);
    }

    public void SaveCollectDropIDRange(string _range)
    {
        PlayerPrefs.SetString("CollectDropIDRange", _range);
    }

    public List<int> GetCollectDropIDRangeList()
    {
        List<int> list = new List<int>();
        // RemoveEmptyEntries drops the empty piece after the trailing ',', so "12,15," gives [12,
        // 15] and an empty string gives an empty list. A non-numeric id makes int.Parse throw.
        foreach (string id in GetCollectDropIDRange().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
        {
            list.Add(int.Parse(id));
        }
        return list;
    }

    //月签到: the days claimed this month, and the date of the last check-in
    public int GetAttendanceMonthDay()
    {
        return PlayerPrefs.GetInt("attendanceMonthDays", 0);
    }

    public void AttendanceMonthDayClear()
    {
        // Clears only the month's claimed days; attendanceTotalDays is a separate key.
        PlayerPrefs.SetInt("attendanceMonthDays", 0);
    }

    //累计签到天数
    public void SaveAttMonthDay()
    {
        // Adds one on each call, and nothing here clears it.
        PlayerPrefs.SetInt("attendanceTotalDays", PlayerPrefs.GetInt("attendanceTotalDays", 0) + 1);
    }

    /// <summary>
    /// The year, month and day of the last check-in are three separate keys, each 0 before the
    /// first check-in.
    /// </summary>
    public int GetLastYear()
    {
        return PlayerPrefs.GetInt("attendanceLastYear", 0);
    }

    public void SetLastYear(int _year)
    {
        PlayerPrefs.SetInt("attendanceLastYear", _year);
    }

    public int GetLastMonth()
    {
        return PlayerPrefs.GetInt("attendanceLastMonth", 0);
    }

    public void SetLastMonth(int _month)
    {
        PlayerPrefs.SetInt("attendanceLastMonth", _month);
    }

    public int GetLastDays()
    {
        return PlayerPrefs.GetInt("attendanceLastDays", 0);
    }

    public void SetLastDays(int _day)
    {
        PlayerPrefs.SetInt("attendanceLastDays", _day);
    }

    //冒险关卡星级, one entry per level
    public int[] loadLevelStar()
    {
        // The length comes from level.Instance().num(). Keys start at LevelStar1, so stars[0]
        // reads LevelStar1, and a level never saved reads 0.
        int[] stars = new int[level.Instance().num()];
        for (int i = 0; i < stars.Length; i++)
        {
            stars[i] = PlayerPrefs.GetInt("LevelStar" + (i + 1), 0);
        }
        return stars;
    }

    //最高连杀
    public static void saveCommboNum(int _num)
    {
        // Overwrites the saved value with whatever is passed, even a lower number.
        PlayerPrefs.SetInt("CommboNum", _num);
    }
}

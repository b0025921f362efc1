/*
 * Collects per-level play statistics in static fields of GameStatistics, and MissionInfo reads
 * them back to build objective text and to decide whether each level objective was met. Gameplay
 * code reports events through the add and Set methods, and several of these also update the
 * persistent player game data, the daily data and activity counters on every call. ResetData sets
 * the flags and counters back to their start values but leaves m_only_weapon as it is.
 * SaveLevelData and LoadLevelData store the values as one comma-separated PlayerPrefs string per
 * level number, and the index order must match in both.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Text.RegularExpressions;

/// <summary>
/// 游戏数据记录
/// </summary>
public class GameStatistics
{
    static bool m_killAllEnemy = false;//是否消灭全部敌人
    /// <summary>
    /// True means the hostage was not hurt: it starts true, only SetHurtHostage clears it, and
    /// GetHurtHostage returns it unchanged.
    /// </summary>
    static bool m_hostageNotHurt = true;//人质是否受伤
    static bool m_timeEnd = false;//是否计时结束
    static int m_killEnemyCount = 0;//击杀敌人数量
    static int m_maxCommboCount = 0;//最大连杀数量
    static int m_hitHeadCount = 0;//爆头数量
    static int m_grenadeHitHeadCount = 0;//爆头殉爆者数量
    static int m_snipeHitHeadCount = 0;//爆头狙击手数量
    static int m_addHPHitHeadCount = 0;//爆头医生数量
    static int m_rpgHitHeadCount = 0;//爆头火箭兵数量
    static int m_MACHI_HitHeadCount = 0;//爆头机枪兵数量
    static int m_ForGunNum = 0;//技法奖励次数
    static int m_PropNum = 0;//总技法奖励次数
    public static int PlayerRebornCount = 0;//复活次数
    static int m_crateCount = 0;//油桶击杀数量
    static int m_hpPercent = 0;//血量百分比
    static int m_costTime = 0;//耗费时间
    static int m_grenadeCount = 0;//手雷数量
    static int m_hpItemCount = 0;//绷带数量
    static int m_rpgCount = 0;//火箭筒数量
    /// <summary>
    /// One flag per weapon type 1 to 3, stored at index type minus 1, all false at start. Only
    /// setOnlyUseWeapon writes it, and addKillEnemyCount clears every other type's flag on each
    /// kill. A flag must be set true by some caller for the "only this weapon" objective to be met.
    /// </summary>
    static bool[] m_only_weapon = new bool[3];

    //增加技法奖励次数
    public static void SetPropNum()
    {
        m_PropNum += 1;
    }

    //获取技法奖励次数
    public static int GetPropNum()
    {
        return m_PropNum;
    }

    //增加击杀敌人数量
    public static void addKillEnemyCount(int enemyCount)
    {
        // The check reads the count before this kill is added, so with one kill per call it first
        // fires on the 12th kill (count 11 before adding), and then again on every later kill.
        if (m_killEnemyCount > 10)//杀了10人后出现手雷引导
        {
            vp_GlobalEvent<int>.Send("GUIDE_START", 15);
        }
        m_killEnemyCount += enemyCount;//增加击杀敌人数量
        // Besides the per-level count, every call adds to the player's lifetime kill total and
        // saves the whole game data at once.
        PlayerDataManager.GetInstance().P_gameData.m_KillNum += enemyCount;
        SaveManager.Instance.SaveGameData(PlayerDataManager.GetInstance().P_gameData);

        //保存每日数据
        SaveManager.Instance.addDailyDataByType(GameDefine.DailyDataType.e_killNum, enemyCount);

        //活动击杀
        UDActMgr.Instance.StatisticsData(EN_CDTYPE.KillEnemy, enemyCount);

        //活动双技法
        PlayerData playerData = vp_GlobalEventReturn<PlayerData>.Send(EventName.GETPLAYERDATA);
        // Each kill clears the flag of every weapon type other than the current one. With a type 2
        // weapon, flags 1 and 3 become false and flag 2 keeps its value, so a flag stays true only
        // if every kill was made with that type.
        for (int i = 1; i <= 3; i++)
        {
            if (Convert.ToInt32(playerData.WeaponData.wpn_type) != i)
            {
                setOnlyUseWeapon(i, false);
            }
        }
    }

    //获取击杀敌人数量
    public static int GetKillEnemyCount()
    {
        return m_killEnemyCount;
    }

    //设置只使用某种武器
    public static void setOnlyUseWeapon(int type, bool isOnly)
    {
        // type must be 1 to 3, otherwise the array index throws IndexOutOfRangeException.
        m_only_weapon[type - 1] = isOnly;
    }

    //获取只使用某种武器的0-1
    public static bool[] getIsOnlyWeapon()
    {
        // The array itself is returned, so a caller that writes to it changes the stored flags.
        return m_only_weapon;
    }

    //任务中消灭全部敌人
    public static void SetKillAllEnemy()
    {
        m_killAllEnemy = true;
    }

    //获取消灭全部敌人
    public static bool GetKillAllEnemy()
    {
        return m_killAllEnemy;
    }

    //设置最高连杀数
    public static void setMaxCommboCount(int commboCount)
    {
        // The maximum only ever rises within a run, and the save call runs only when a new maximum
        // is set. With a stored 5, passing 4 does nothing and passing 7 stores and saves 7.
        if (commboCount > m_maxCommboCount)//记录最高连杀数
        {
            m_maxCommboCount = commboCount;
            SaveManager.saveCommboNum(m_maxCommboCount);
        }
    }

    public static int GettMaxCommboCount()
    {
        return m_maxCommboCount;
    }

    /// <summary>
    /// 累加击破桶数量
    /// </summary>
    /// <param name="crateCount"></param>
    public static void addCrateCount(int crateCount)
    {
        m_crateCount += crateCount;
    }

    public static int GetCrateCount()
    {
        return m_crateCount;
    }

    //爆头数
    public static void addHitHeadCount(int hitEnemyCount, int enemyType)
    {
        // Every headshot adds to the total, but only five enemy types have their own count.
        // Headshots on any other type show up in the total only.
        m_hitHeadCount += hitEnemyCount;

        if (enemyType == EnemyModel.TYPE_ADDHP)
        {
            m_addHPHitHeadCount += hitEnemyCount;
        }
        else if (enemyType == EnemyModel.TYPE_SNIPE)
        {
            m_snipeHitHeadCount += hitEnemyCount;
        }
        else if (enemyType == EnemyModel.TYPE_GRENADE)
        {
            m_grenadeHitHeadCount += hitEnemyCount;
        }
        else if (enemyType == EnemyModel.TYPE_RPG)
        {
            m_rpgHitHeadCount += hitEnemyCount;
        }
        else if (enemyType == EnemyModel.TYPE_MACHI)
        {
            m_MACHI_HitHeadCount += hitEnemyCount;
        }

        // Like addKillEnemyCount, each call also raises the lifetime headshot total and saves the
        // game data straight away.
        PlayerDataManager.GetInstance().P_gameData.m_HeadShootNum += hitEnemyCount;
        SaveManager.Instance.SaveGameData(PlayerDataManager.GetInstance().P_gameData);

        //保存每日数据
        SaveManager.Instance.addDailyDataByType(GameDefine.DailyDataType.e_headShoot, hitEnemyCount);

        //活动爆头
        UDActMgr.Instance.StatisticsData(EN_CDTYPE.HeadShoot, hitEnemyCount);
    }

    public static int GetHitHeadCount()
    {
        // The parameterless overload returns the total across all enemy types.
        return GetHitHeadCount(GlobalLevelConstValue.MissionTypeHeadShot);
    }

    /// <summary>
    /// Maps an objective type to the matching counter. MissionTypeHeadShot gives the all-type
    /// total, and any type not listed gives 0.
    /// </summary>
    public static int GetHitHeadCount(int missionType)
    {
        if (missionType == GlobalLevelConstValue.MissionTypeHeadShot)
        {
            return m_hitHeadCount;
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeGrenadeHeadShot)
        {
            return m_grenadeHitHeadCount;
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeSnipeHeadShot)
        {
            return m_snipeHitHeadCount;
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeAddHpHeadShot)
        {
            return m_addHPHitHeadCount;
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeRPGHeadShot)
        {
            return m_rpgHitHeadCount;
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeMachiGunHeadShot)
        {
            return m_MACHI_HitHeadCount;
        }
        return 0;
    }

    /// <summary>
    /// 结算时记录
    /// </summary>
    /// <param name="hpPercent"></param>
    public static void setHpPercent(int hpPercent)
    {
        // Stored as given, with no range check. isFinishMission compares it directly against the
        // objective's percentage.
        m_hpPercent = hpPercent;
    }

    public static int GetHpPercent()
    {
        return m_hpPercent;
    }

    /// <summary>
    /// 任务时间统计
    /// </summary>
    /// <param name="time"></param>
    public static void setCostTime(int time)
    {
        m_costTime = time;
    }

    public static int GetCostTime()
    {
        return m_costTime;
    }

    /// <summary>
    /// 手雷数量统计
    /// </summary>
    public static void addGreanadeCount(int grenadeCount)
    {
        // Also reported to the activity statistics, as addHpItemCount does. addRPGCount only
        // updates the local count.
        m_grenadeCount += grenadeCount;

        //活动（投弹）
        UDActMgr.Instance.StatisticsData(EN_CDTYPE.Grenade, grenadeCount);
    }

    public static int GetGreanadeCount()
    {
        return m_grenadeCount;
    }

    /// <summary>
    /// 绷带数量统计
    /// </summary>
    public static void addHpItemCount(int hpItemCount)
    {
        m_hpItemCount += hpItemCount;

        //活动（治疗）
        UDActMgr.Instance.StatisticsData(EN_CDTYPE.CureBag, hpItemCount);
    }

    public static int GetHpItemCount()
    {
        return m_hpItemCount;
    }

    /// <summary>
    /// 火箭筒数量统计
    /// </summary>
    public static void addRPGCount(int rpgCount)
    {
        m_rpgCount += rpgCount;
    }

    public static int GetRPGCount()
    {
        return m_rpgCount;
    }

    public static void SetForGunNum()
    {
        m_ForGunNum += 1;
    }

    public static int GetForGunNum()
    {
        return m_ForGunNum;
    }

    //人质受伤
    public static void SetHurtHostage()
    {
        m_hostageNotHurt = false;
    }

    //获取人质受伤
    public static bool GetHurtHostage()
    {
        // Returns true when the hostage was not hurt, despite the name.
        return m_hostageNotHurt;
    }

    //计时任务
    public static void SetTimeEnd()
    {
        m_timeEnd = true;
    }

    //获取计时任务
    public static bool GetTimeEnd()
    {
        return m_timeEnd;
    }

    //情况数据
    public static void ResetData()
    {
        // m_only_weapon is not touched here, so its flags carry over into the next run unless they
        // are set again.
        m_killAllEnemy = false;
        m_hostageNotHurt = true;
        m_timeEnd = false;
        m_killEnemyCount = 0;
        m_maxCommboCount = 0;
        m_hitHeadCount = 0;
        m_grenadeHitHeadCount = 0;
        m_snipeHitHeadCount = 0;
        m_addHPHitHeadCount = 0;
        m_rpgHitHeadCount = 0;
        m_MACHI_HitHeadCount = 0;
        m_crateCount = 0;
        m_hpPercent = 0;
        m_costTime = 0;
        m_grenadeCount = 0;
        m_hpItemCount = 0;
        m_rpgCount = 0;
        PlayerRebornCount = 0;
        m_ForGunNum = 0;
        m_PropNum = 0;
    }

    //数据保存
    public static bool LoadLevelData(int _levelNum)
    {
        // The key is "GameStatistics" plus the level number, so level 5 uses "GameStatistics5".
        // With no saved string, Unity's GetString returns an empty string, the method returns
        // false, and every field keeps its current value.
        string saved = PlayerPrefs.GetString("GameStatistics" + _levelNum);
        if (!string.IsNullOrEmpty(saved))
        {
            List<int> savedValues = new List<int>();
            // Every run of digits becomes one number, so separators are ignored and a minus sign
            // is dropped: a saved -3 loads as 3. Fewer than 15 numbers throws
            // ArgumentOutOfRangeException, and a run past int.MaxValue throws OverflowException.
            // A string saved with only the first 15 numbers loads the last three counts as 0.
            MatchCollection matches = Regex.Matches(saved, @"\d+");
            foreach (Match match in matches)
            {
                savedValues.Add(int.Parse(match.Value));
            }
            // The index order must match SaveLevelData. m_ForGunNum and m_PropNum are not in the
            // string and keep whatever values they had.
            m_killAllEnemy = savedValues[0] == 1 ? true : false;
            // A flag loads as true only when its saved value is exactly 1. SaveLevelData writes
            // only 1 or 0.
            m_hostageNotHurt = savedValues[1] == 1 ? true : false;
            m_timeEnd = savedValues[2] == 1 ? true : false;
            m_killEnemyCount = savedValues[3];
            m_maxCommboCount = savedValues[4];
            m_hitHeadCount = savedValues[5];
            m_grenadeHitHeadCount = savedValues[6];
            m_snipeHitHeadCount = savedValues[7];
            m_crateCount = savedValues[8];
            m_hpPercent = savedValues[9];
            m_costTime = savedValues[10];
            m_grenadeCount = savedValues[11];
            m_hpItemCount = savedValues[12];
            m_rpgCount = savedValues[13];
            PlayerRebornCount = savedValues[14];
            m_addHPHitHeadCount = savedValues.Count > 15 ? savedValues[15] : 0;
            m_rpgHitHeadCount = savedValues.Count > 16 ? savedValues[16] : 0;
            m_MACHI_HitHeadCount = savedValues.Count > 17 ? savedValues[17] : 0;
            // True means the fields now hold the saved values for that level.
            return true;
        }
        return false;
    }

    public static void SaveLevelData(int _levelNum)
    {
        // Flags become 1 or 0 so that LoadLevelData's equality test reads them back unchanged.
        int isM_killAllEnemy = m_killAllEnemy ? 1 : 0;
        int isM_hostageNotHurt = m_hostageNotHurt ? 1 : 0;
        int isM_timeEnd = m_timeEnd ? 1 : 0;

        // Eighteen values in fixed order, with flags as 1 or 0. For example,
        // "1,1,0,25,6,8,2,1,3,80,95,2,1,0,0,1,0,2" means all enemies killed, hostage unhurt, timer
        // not ended, 25 kills, combo 6, 8 headshots, and so on down to 0 revives, then 1 medic, 0
        // rocket and 2 machine gun headshots.
        PlayerPrefs.SetString("GameStatistics" + _levelNum, isM_killAllEnemy + "," + isM_hostageNotHurt + "," + isM_timeEnd + "," +
                                                             m_killEnemyCount + "," + m_maxCommboCount + "," + m_hitHeadCount + "," + m_grenadeHitHeadCount + "," +
                                                             m_snipeHitHeadCount + "," + m_crateCount + "," + m_hpPercent + "," + m_costTime + "," +
                                                             m_grenadeCount + "," + m_hpItemCount + "," + m_rpgCount + "," + PlayerRebornCount + "," +
                                                             m_addHPHitHeadCount + "," + m_rpgHitHeadCount + "," + m_MACHI_HitHeadCount
                                                            );
    }
}

//任务信息
public class MissionInfo
{
    public static string GetMissionInfo(int levelNum, int missionCount)
    {
        // The objective's type and parameter come from the level config row for this adventure
        // level, in the columns "obj_<n>_type" and "obj_<n>_param". missionCount 2, for example,
        // reads "obj_2_type" and "obj_2_param".
        int missionType = level.Instance().getIntById(GlobalLevelData.GetAdventrureLevelId(levelNum), "obj_" + missionCount + "_type");
        int missionValue = level.Instance().getIntById(GlobalLevelData.GetAdventrureLevelId(levelNum), "obj_" + missionCount + "_param");
        return GetMissionText(missionType, missionValue);
    }

    //任务奖励
    //1代表金币 2代表经验
    public static float GetMissonAward(int levelNum, int awardType)
    {
        // awardType 1 reads the coin reward and 2 the experience reward. Any other value returns 0
        // without reading the config.
        if (awardType == 1)
        {
            return level.Instance().getFloatById(GlobalLevelData.GetAdventrureLevelId(levelNum), "reward_coin");
        }
        else if (awardType == 2)
        {
            return level.Instance().getFloatById(GlobalLevelData.GetAdventrureLevelId(levelNum), "reward_exp");
        }
        return 0;
    }

    /// <summary>
    /// missionValue is written into the text as a float, so a parameter of 5 shows as "5". An
    /// unknown type, or a weapon objective whose value is not 1, 2 or 3, falls through to an empty
    /// string.
    /// </summary>
    private static string GetMissionText(int missionType, float missionValue)
    {
        if (missionType == GlobalLevelConstValue.MissionTypeAllEnemyDied)
        {
            return "消灭所有敌人";
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeContinueKill)
        {
            return "连杀" + missionValue + "个敌人";
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeHeadShot)
        {
            return "爆头" + missionValue + "个敌人";
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeHitCrate)
        {
            return "打爆" + missionValue + "个油桶";
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeGrenadeHeadShot)
        {
            return "爆头" + missionValue + "个手雷兵";
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeSnipeHeadShot)
        {
            return "爆头" + missionValue + "个狙击兵";
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeHpPrecent)
        {
            return "血量" + missionValue + "%以上通关";
        }
        else if (missionType == GlobalLevelConstValue.MissionTypetTimeLimit)
        {
            return "在" + missionValue + "秒内通关";
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeUseGrenade)
        {
            return "使用手雷" + missionValue + "次";
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeUseHpItem)
        {
            return "使用治疗" + missionValue + "次";
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeUseRPG)
        {
            return "使用火箭筒" + missionValue + "次";
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeAddHpHeadShot)
        {
            return "爆头" + missionValue + "个医疗兵";
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeRPGHeadShot)
        {
            return "爆头" + missionValue + "个火箭兵";
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeMachiGunHeadShot)
        {
            return "爆头" + missionValue + "个机枪兵";
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeUseSpecWeap)
        {
            // An exact float comparison works here because the value comes from an int parameter
            // in GetMissionInfo.
            if (missionValue == 1f)
            {
                return "仅使用突击步抢";
            }
            if (missionValue == 2f)
            {
                return "仅使用狙击抢";
            }
            if (missionValue == 3f)
            {
                return "仅使用机关抢";
            }
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeHostageNotHurt)
        {
            return "未伤害人质";
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeTimeEnd)
        {
            return "坚持到时间结束";
        }

        return string.Empty;
    }

    /// <summary>
    /// Each branch reads the current GameStatistics values, so the result reflects the run as it
    /// stands when this is called. The player data is fetched on every call but only the weapon
    /// branch uses it.
    /// </summary>
    public static bool isFinishMission(int missionType, float missionValue)
    {
        PlayerData playerData = vp_GlobalEventReturn<PlayerData>.Send(EventName.GETPLAYERDATA);

        if (missionType == GlobalLevelConstValue.MissionTypeAllEnemyDied)
        {
            return GameStatistics.GetKillAllEnemy();
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeContinueKill)
        {
            // Counts are compared with the float parameter using >=. A parameter of 5 is met by a
            // best combo of 5 or more.
            return GameStatistics.GettMaxCommboCount() >= missionValue ? true : false;
        }
        else if ((missionType == GlobalLevelConstValue.MissionTypeHeadShot)
                || (missionType == GlobalLevelConstValue.MissionTypeGrenadeHeadShot)
                || (missionType == GlobalLevelConstValue.MissionTypeSnipeHeadShot)
                || (missionType == GlobalLevelConstValue.MissionTypeAddHpHeadShot)
                || (missionType == GlobalLevelConstValue.MissionTypeRPGHeadShot)
                || (missionType == GlobalLevelConstValue.MissionTypeMachiGunHeadShot))
        {
            // All six headshot objectives share this branch, because GetHitHeadCount picks the
            // right counter for the given type.
            return GameStatistics.GetHitHeadCount(missionType) >= missionValue ? true : false;
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeHpPrecent)
        {
            return GameStatistics.GetHpPercent() >= missionValue ? true : false;
        }
        else if (missionType == GlobalLevelConstValue.MissionTypetTimeLimit)
        {
            // A cost time of 0 counts as not finished, so the time must have been recorded with
            // setCostTime. With a limit of 120, 95 passes, 130 fails and 0 fails.
            return GameStatistics.GetCostTime() != 0 && GameStatistics.GetCostTime() <= missionValue ? true : false;
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeHitCrate)
        {
            return GameStatistics.GetCrateCount() >= missionValue ? true : false;
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeUseGrenade)
        {
            return GameStatistics.GetGreanadeCount() >= missionValue ? true : false;
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeUseHpItem)
        {
            return GameStatistics.GetHpItemCount() >= missionValue ? true : false;
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeUseRPG)
        {
            return GameStatistics.GetRPGCount() >= missionValue ? true : false;
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeUseSpecWeap)
        {
            // Two conditions must both hold: the weapon equipped at check time must be of the
            // required type, and that type's flag must still be true after every kill.
            if (Convert.ToInt32(playerData.WeaponData.wpn_type) == missionValue)
                return GameStatistics.getIsOnlyWeapon()[(int)missionValue - 1];
            return false;
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeHostageNotHurt)
        {
            // GetHurtHostage returns true when the hostage was not hurt, so this objective is met
            // when no hurt was recorded.
            return GameStatistics.GetHurtHostage();
        }
        else if (missionType == GlobalLevelConstValue.MissionTypeTimeEnd)
        {
            return GameStatistics.GetTimeEnd();
        }
        // Any objective type not handled above counts as not met.
        return false;
    }
}

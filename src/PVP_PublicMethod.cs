/*
 * Static helpers that turn player data and the PVP_points table into power values, division
 * numbers and division sprites. The power methods add the combat value of each filled weapon slot
 * and/or the hero equipment and hero_up bonuses. The score lookups treat the table rows as
 * ascending thresholds: the last row covers everything from its threshold upward, and a score from
 * row i's threshold up to but not including row i+1's maps to id i+1. Division numbers come in
 * groups of five: (d-1)/5 picks the tier sprite, and d minus five times the tier gives a step from
 * 1 to 5 that is drawn in reverse Lv order.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class PVP_PublicMethod
{
    /// <summary>
    /// 获得武器的总战斗力
    /// </summary>
    /// <returns></returns>
    public static int GetWeaponPower()
    {
        // Reads slots 0 to 2, and a slot counts only when its wpn_ID is above 0, so empty slots
        // add nothing.
        float power = 0;
        if (PlayerDataManager.GetInstance().m_weaponData[0].wpn_ID > 0)
        {
            power += PlayerDataManager.GetInstance().m_weaponData[0].Weapon_all_combat;
        }

        if (PlayerDataManager.GetInstance().m_weaponData[1].wpn_ID > 0)
        {
            power += PlayerDataManager.GetInstance().m_weaponData[1].Weapon_all_combat;
        }

        if (PlayerDataManager.GetInstance().m_weaponData[2].wpn_ID > 0)
        {
            power += PlayerDataManager.GetInstance().m_weaponData[2].Weapon_all_combat;
        }

        return (int)power;
    }

    /// <summary>
    /// 获得防御值
    /// </summary>
    /// <returns></returns>
    public static int GetDefensePower()
    {
        float power = 0;

        //装备属性加成
        if (PlayerDataManager.GetInstance().m_playerData.hero_ID != 0)
        {
            power += PlayerDataManager.GetInstance().m_playerData.hero_Equip_combat_add;
        }

        // The hero_up row id is hero_ID times 1000 plus the level, so hero 3 at level 12 gives
        // "3012". This bonus is added even when hero_ID is 0, and the lookup then uses the bare
        // level, such as "7".
        ObscuredString id = (PlayerDataManager.GetInstance().m_playerData.hero_ID * 1000 + PlayerDataManager.GetInstance().m_playerData.hero_cur_level).ToString();


        //英雄属性加成  
        power += hero_up.Instance().getIntById(id, "hero_combat_add");

        return (int)power;
    }

    /// <summary>
    /// 获得总战斗力
    /// </summary>
    /// <returns></returns>
    public static int GetFightCapital()
    {
        // Adds the same terms as GetWeaponPower and GetDefensePower, but sums them as a float and
        // truncates only once at the end.
        float power = 0;
        if (PlayerDataManager.GetInstance().m_weaponData[0].wpn_ID > 0)
        {
            power += PlayerDataManager.GetInstance().m_weaponData[0].Weapon_all_combat;
        }

        if (PlayerDataManager.GetInstance().m_weaponData[1].wpn_ID > 0)
        {
            power += PlayerDataManager.GetInstance().m_weaponData[1].Weapon_all_combat;
        }

        if (PlayerDataManager.GetInstance().m_weaponData[2].wpn_ID > 0)
        {
            power += PlayerDataManager.GetInstance().m_weaponData[2].Weapon_all_combat;
        }

        //装备属性加成
        if (PlayerDataManager.GetInstance().m_playerData.hero_ID != 0)
        {
            power += PlayerDataManager.GetInstance().m_playerData.hero_Equip_combat_add;
        }

        ObscuredString id = (PlayerDataManager.GetInstance().m_playerData.hero_ID * 1000 + PlayerDataManager.GetInstance().m_playerData.hero_cur_level).ToString();



        //英雄属性加成
        power += hero_up.Instance().getIntById(id, "hero_combat_add");

        return (int)power;
    }

    public static ObscuredInt GetPvpDrop(ObscuredInt _score)
    {
        // Row lookup by id uses the row count for the last row, and the loop pairs row index i
        // with id i+1, so ids are taken to be 1-based row positions.
        if (_score >= PVP_points.Instance().getIntById(PVP_points.Instance().num().ToString(), "total_point"))
        {
            return PVP_points.Instance().getIntById(PVP_points.Instance().num().ToString(), "pvp_drop");
        }

        // With thresholds 0, 100 and 250, a score of 120 matches index 1 and returns id 2's drop,
        // and 300 was already handled above. A score below the first threshold, or a table with at
        // most one row and a score under its threshold, returns 0.
        for (int i = 0; i < PVP_points.Instance().num() - 1; i++)
        {
            int cur = PVP_points.Instance().getInt(i, "total_point");
            int next = PVP_points.Instance().getInt(i + 1, "total_point");
            if (_score >= cur && _score < next)
            {
                return PVP_points.Instance().getIntById((i + 1).ToString(), "pvp_drop");
            }
        }

        return 0;
    }

    public static string GetDivisionText( int _score )
    {
        // Reads the total_points column and returns the Division text of the matching row, or null
        // when no row matches.
        if (_score >= PVP_points.Instance().getIntById(PVP_points.Instance().num().ToString(), "total_points"))
        {
            return PVP_points.Instance().getById(PVP_points.Instance().num().ToString(), "Division");
        }
        for (int i = 0; i < PVP_points.Instance().num() - 1; i++)
        {
            int cur = PVP_points.Instance().getInt(i, "total_points");
            int next = PVP_points.Instance().getInt(i + 1, "total_points");

            if (_score >= cur && _score < next)
            {
                return PVP_points.Instance().getById((i + 1).ToString(), "Division");
            }
        }

        return null;
    }

    public static int GetDivision( int _score )
    {
        int rowCount = PVP_points.Instance().num();
        int total = PVP_points.Instance().getIntById(rowCount.ToString(), "total_point");
        // The total > 0 guard skips the top case when the last threshold reads 0, leaving the
        // decision to the loop.
        if (_score >= total && total > 0)
        {
            return PVP_points.Instance().num();
        }

        for (int i = 0; i < PVP_points.Instance().num() - 1; i++)
        {
            int cur = PVP_points.Instance().getInt(i, "total_point");
            int next = PVP_points.Instance().getInt(i + 1, "total_point");
            if (_score >= cur && _score < next)
            {
                return i + 1;
            }
        }

        return 0;
    }


    public static Sprite GetDivisionLogo( int _division )
    {
        // Division 7 gives index 1, which is silver. Divisions 1 to 5 are bronze and 21 to 25 are
        // superior. Division 0 also gives index 0, since integer division truncates toward zero,
        // and 26 or higher falls through to the bronze fallback.
        int index = (_division - 1) / 5;

        switch (index)
        {
            case 0:
                return IconManager.Instance.GetSpriteByImgName("BaseUI/Bronze_Division_Logo");
            case 1:
                return IconManager.Instance.GetSpriteByImgName("BaseUI/Silver_Division_Logo");
            case 2:
                return IconManager.Instance.GetSpriteByImgName("BaseUI/Golden_Division_Logo");
            case 3:
                return IconManager.Instance.GetSpriteByImgName("BaseUI/Diamond_Division_Logo");
            case 4:
                return IconManager.Instance.GetSpriteByImgName("BaseUI/Superior_Division_Logo");
        }

        return IconManager.Instance.GetSpriteByImgName("BaseUI/Bronze_Division_Logo");
    }


    public static Sprite GetDivisionType( int _division )
    {
        // Uses the same grouping as GetDivisionLogo, but returns null when the index falls outside
        // 0 to 4.
        int index = (_division - 1) / 5;

        switch (index)
        {
            case 0:
                return IconManager.Instance.GetSpriteByImgName("BaseUI/Bronze_Division");
            case 1:
                return IconManager.Instance.GetSpriteByImgName("BaseUI/Silver_Division");
            case 2:
                return IconManager.Instance.GetSpriteByImgName("BaseUI/Golden_Division");
            case 3:
                return IconManager.Instance.GetSpriteByImgName("BaseUI/Diamond_Division");
            case 4:
                return IconManager.Instance.GetSpriteByImgName("BaseUI/Superior_Division");
        }

        return null;
    }

    public static Sprite GetDivisionTLv( int _division )
    {
        int index = (_division - 1) / 5;  
        // The step within the group is reversed for display: division 7 gives step 2 and the Lv4
        // sprite, and step 5 shows Lv1. Division 0 gives step 0 and returns null.
        int division = _division - index * 5;  
        switch (division)
        {
            case 1:
                return IconManager.Instance.GetSpriteByImgName("BaseUI/Division_Lv5");
            case 2:
                return IconManager.Instance.GetSpriteByImgName("BaseUI/Division_Lv4");
            case 3:
                return IconManager.Instance.GetSpriteByImgName("BaseUI/Division_Lv3");
            case 4:
                return IconManager.Instance.GetSpriteByImgName("BaseUI/Division_Lv2");
            case 5:
                return IconManager.Instance.GetSpriteByImgName("BaseUI/Division_Lv1");
        }

        return null;
    }
}

// The generated table classes: each hands out its config table.

public class level
{
    /// <summary>
    /// Every table class goes through ConfigManager.GetCsvData. The first call loads
    /// Resources/config/level, and later calls return the same cached reader until
    /// ConfigManager.Clear.
    /// </summary>
    public static CSVReader Instance()
    {
        return ConfigManager.GetCsvData("level");
    }
}

public class level_title
{
    public static CSVReader Instance()
    {
        return ConfigManager.GetCsvData("level_title");
    }
}

public class level_drop
{
    public static CSVReader Instance()
    {
        return ConfigManager.GetCsvData("level_drop");
    }
}

public class items
{
    public static CSVReader Instance()
    {
        return ConfigManager.GetCsvData("items");
    }
}

public class wpnConfig
{
    public static CSVReader Instance()
    {
        return ConfigManager.GetCsvData("wpnConfig");
    }
}

public class hero_up
{
    public static CSVReader Instance()
    {
        return ConfigManager.GetCsvData("hero_up");
    }
}

public class PVP_points
{
    public static CSVReader Instance()
    {
        return ConfigManager.GetCsvData("PVP_points");
    }
}

public class pvp_level_all
{
    public static CSVReader Instance()
    {
        return ConfigManager.GetCsvData("pvp_level_all");
    }
}

public class pvp_level_all_match
{
    //the match table that PVPData built from the server's opponents, else the shipped one
    public static CSVReader Instance()
    {
        // LevelData is checked on every call. Once it is non-null it is returned in place of the
        // shipped table; while it is null, the cached file table is used.
        return PVPData.Instance.LevelData ?? ConfigManager.GetCsvData("pvp_level_all_match");
    }
}

public class PVP_mode
{
    public static CSVReader Instance()
    {
        return ConfigManager.GetCsvData("PVP_mode");
    }
}

public class WealthActivity
{
    public static CSVReader Instance()
    {
        // If config/WealthActivity is absent, Resources.Load returns null and GetCsvData fails
        // when it reads the asset's text.
        return ConfigManager.GetCsvData("WealthActivity");
    }
}

public class DotRecord
{
    public static CSVReader Instance()
    {
        return ConfigManager.GetCsvData("DotRecord");
    }
}

public class MultiLanguage
{
    public static CSVReader Instance()
    {
        return ConfigManager.GetCsvData("MultiLanguage");
    }
}

public class MutiImageLan
{
    public static CSVReader Instance()
    {
        return ConfigManager.GetCsvData("MutiImageLan");
    }
}

public class enemy_skill
{
    public static CSVReader Instance()
    {
        // Rows are read by skill id, as EnemyModel.GetSkillFloatValue does with getFloatById. A
        // missing skill or column reads as -1.
        return ConfigManager.GetCsvData("enemy_skill");
    }
}

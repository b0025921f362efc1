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

    //关卡模式说明
    public string ModeDescribe(int _levelNum)
    {
        return level_title.Instance().getById(GlobalLevelData.Instance.GetLevelPageEx(_levelNum).ToString(), "mode_describe");
    }

    //载具关卡
    public bool IsVehicleMode()
    {
        // True only in adventure mode when the level table's mode column for the current level
        // equals Vehicle (1).
        return GlobalLevelData.Instance.CurModeType == EN_MODETYPE.E_Adventure && AdventureUIManager.GetLevelModeById(GlobalLevelData.Instance.levelNum) == (int)GameDefine.E_ADVMode.Vehicle;
    }

    public bool m_isAdPvpMode;

    //冒险模式里的PVP
    public bool IsAdPvpMode()
    {
        return m_isAdPvpMode;
    }

    //对方阵营的一个活着的人: the PvP robots of the other team, and the player against the enemy
    //team; _type 1 picks one at random, otherwise the first
    public UnityEngine.Transform GetEnemyTarget(int _type, EnemyModel.E_PVP_TEAM _team)
    {
        System.Collections.Generic.List<UnityEngine.Transform> targets = new System.Collections.Generic.List<UnityEngine.Transform>();
        // Players are targets only when the asker's team is Enemy; the Player team's targets are
        // only the other team's robots.
        if (_team == EnemyModel.E_PVP_TEAM.Enemy)
        {
            foreach (PlayerData player in UnityEngine.Object.FindObjectsOfType<PlayerData>())
            {
                targets.Add(player.transform);
            }
        }
        foreach (EnemyModel enemy in UnityEngine.Object.FindObjectsOfType<EnemyModel>())
        {
            // Dead enemies, and enemies without PvpRoleData (ordinary enemies), are never targets.
            if (!enemy.dead && enemy.PvpRoleData != null && enemy.PvpRoleData.m_team != _team)
            {
                targets.Add(enemy.transform);
            }
        }
        // Returns null when nobody is left, so callers must handle it.
        if (targets.Count == 0)
        {
            return null;
        }
        // Otherwise the first one found; players come first whenever they were added.
        return _type == 1 ? Utility.RandomObject(targets) : targets[0];
    }
}

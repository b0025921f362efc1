using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// One fighter of a PvP battle: the player or a robot.
/// </summary>
public class PvpRoleData
{
    public int m_id;
    public string m_name;
    public EnemyModel.E_PVP_TEAM m_team;
    public ObscuredFloat m_blood;
    public float m_defend;
    public int m_kill;
    public int m_dead;
    public int m_grenadeCount;
    public int m_rpgCount;
    //第一次出生, at its own side's entrance
    public bool m_isFirst;
    public UnityEngine.Vector3 m_nextPos;
}

/// <summary>
/// An opponent the server matched.
/// </summary>
public class PvpAiData
{
    public string name;
    public int score;
    public double hp;
    public int level;
    public double defend;
    public int enemy_ID;
    public int ai_ID;
    public int grenade_count;
    public int rpg_count;
    public int weapon_id;
    public double hurt;
}

//战斗加成数据
public class BaseFightData
{
}

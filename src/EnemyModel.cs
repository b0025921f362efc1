using UnityEngine;

/// <summary>
/// An enemy or PvP robot: its data, state and actions.
/// </summary>
public class EnemyModel : MonoBehaviour
{
    //敌人类型
    public const int TYPE_ADDHP = 1;
    public const int TYPE_SNIPE = 2;
    public const int TYPE_GRENADE = 3;
    public const int TYPE_RPG = 4;
    public const int TYPE_MACHI = 5;

    //PVP阵营, the values of the enemy_team column
    public enum E_PVP_TEAM
    {
        Player = 1,
        Enemy = 2,
    }
}

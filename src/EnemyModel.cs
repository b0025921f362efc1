using UnityEngine;

/// <summary>
/// An enemy or PvP robot: its data, state and actions.
/// </summary>
public class EnemyModel : MonoBehaviour
{
    //PVP阵营, the values of the enemy_team column
    public enum E_PVP_TEAM
    {
        Player = 1,
        Enemy = 2,
    }
}

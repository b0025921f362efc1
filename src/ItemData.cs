using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// A battle item: a grenade, a rocket, a cure or a special bullet.
/// </summary>
public class ItemData
{
    //伤害范围
    public ObscuredFloat Item_damage_lower;
    public ObscuredFloat Item_damage_upper;
    //特殊子弹的伤害加成: a share of the fire power and a fixed amount
    public ObscuredFloat Percent_damage;
    public ObscuredFloat fixed_damage;
}

/// <summary>
/// The game's physics layers and the masks made of them.
/// </summary>
public class Layers
{
    //玩家
    public const int Police = 8;
    //敌人
    public const int Enemy = 9;
    //友军
    public const int Partner = 10;
    //可以蹲下的矮掩体
    public const int Empty = 12;

    public class Mask
    {
        //敌人攻击的目标
        public static int Players = 1 << Police;
        //挡子弹的: 场景, 敌人, 矮掩体
        public static int BulletBlockers = 1 << 0 | 1 << Enemy | 1 << Empty;
    }
}

/// <summary>
/// The game's physics layers and the masks made of them.
/// </summary>
public class Layers
{
    //玩家
    public const int Police = 8;
    //可以蹲下的矮掩体
    public const int Empty = 12;

    public class Mask
    {
        //敌人攻击的目标
        public static int Players = 1 << Police;
    }
}

//礼包弹出的原因
public class PresentModel
{
    //钻石不足
    public static bool m_isDeficiency;
}

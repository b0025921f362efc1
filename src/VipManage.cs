/// <summary>
/// The player's VIP: bought once through the shop.
/// </summary>
public class VipManage
{
    private static VipManage m_instance;

    public static VipManage GetInstance()
    {
        if (m_instance == null)
        {
            m_instance = new VipManage();
        }
        return m_instance;
    }

    //只有付费购买后才是VIP
    public bool GetIsBuyVip()
    {
        return BuyManager.GetInstance().IsBought(BuyManager.EN_KindType.e_VIPPre);
    }
}

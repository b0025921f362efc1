using UnityEngine;

/// <summary>
/// The money activity's entry on the main screen; its state is static so the wealth panel and
/// the SDK callbacks can read it.
/// </summary>
public class MoneyActivityChange : MonoBehaviour
{
    //活动入口
    public static GameObject m_moneyActivity;
    //活动是否开启, 1 open
    public static int m_isOpenMoney;
    //活动期间的充值金额
    public static int m_rmb;

    void Awake()
    {
        m_moneyActivity = gameObject;
        vp_GlobalEvent.Register(EventName.OPEN_MONEY_ACTIVITY, OpenMoneyActivity);
    }

    void OnDestroy()
    {
        vp_GlobalEvent.Unregister(EventName.OPEN_MONEY_ACTIVITY, OpenMoneyActivity);
    }

    //服务器开启或关闭活动: the entry shows while it is open
    void OpenMoneyActivity()
    {
        gameObject.SetActive(BuyCallBackManager.m_isOpenMoneyActivity);
    }
}

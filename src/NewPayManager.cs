/*
 * Picks a payment route from the player's recorded spending. Both limits stay at 9999 until
 * GetNewPayConfig copies the server's "count" and "sum" values. GetSdkName re-reads the stored
 * payment count and total spend on every call.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using SimpleJSON;

public class NewPayManager
{
    private static NewPayManager m_instance;

    private static readonly object lockHelper = new object();

    public static NewPayManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                lock (lockHelper)
                {
                    if (m_instance == null)
                        m_instance = new NewPayManager();
                }
            }
            return m_instance;
        }
    }

    public float PayRate { get; private set; }

    public int CountLimit { get; private set; }
    public int MoneyLimit { get; private set; }

    private int curPayCount;

    private bool useNewUI = false;
    public bool UseNewUI
    {
        get { return useNewUI; }
        set { useNewUI = value; }
    }

    public NewPayManager()
    {
        PayRate = 0f;
        CountLimit = 9999;
        MoneyLimit = 9999;
    }

    public void GetNewPayConfig(JSONNode node)
    {
        CountLimit = node["count"].AsInt;
        MoneyLimit = node["sum"].AsInt;
    }

    public EN_PAYMENT GetSdkName()
    {
        ObscuredFloat playerMoney = SaveManager.Instance.LoadCostMoney();
        curPayCount = ObscuredPrefs.GetInt("newpay_paycount", 0);
        // Both limits must hold. A count of 3 with CountLimit 5 and a spend of 100 with MoneyLimit
        // 200 picks an SMS route, while a count of 5 (not below 5) or a spend of 201 gives EXCEED.
        // UseNewUI only chooses between the two SMS values.
        if (curPayCount < CountLimit && playerMoney <= MoneyLimit)
        {
            if (useNewUI)
                return EN_PAYMENT.SMS_ADD;
            return EN_PAYMENT.SMS_MINUS;
        }
        else
            return EN_PAYMENT.EXCEED;
    }
}

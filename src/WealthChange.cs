/*
 * Runs a tiered diamond investment screen whose progress lives in static fields. m_wealthIndex
 * counts tiers already joined and selects the next config row, and UpdateData copies that row's
 * values into static fields. UpdateUI rebuilds the labels, the history list and the enter button
 * from those fields. JoinWealth charges the tier cost, grants a random amount, records it,
 * advances the index, saves and redraws. OpenWealthActivity and CloseWealthActivity swap this
 * panel with MoneyActivityChange.m_moneyActivity.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class WealthChange : MonoBehaviour
{
    //入字百分比
    public static int m_wealthIndex = 0;
    private Text m_shengyu;
    private Text m_needConsume1;
    private Text m_needConsume2;
    private Text m_needInvest;
    private Text m_getDiamond;
    private Button m_enter;
    private Button m_enter_gray;
    private Image m_needConsumeBG;
    private GameObject m_needInvestBG;
    private GameObject m_noLogBG;
    private GameObject m_getDiamondBG;
    private GameObject m_over1;
    private GameObject m_over2;
    public GameObject m_wealthCell;

    /// <summary>
    /// Holds one gain slot per configured tier, sized when the class is first used. JoinWealth
    /// writes slot m_wealthIndex before advancing it.
    /// </summary>
    public static int[] m_getDiamonds = new int[WealthActivity.Instance().num()];

    public static ObscuredInt m_jomin_limit = 0;
    public static ObscuredInt m_diamond_cost = 0;
    public static ObscuredInt m_diamond_get_lowest = 0;
    public static ObscuredInt m_diamond_get_highest = 0;
    public static ObscuredInt m_show_diamond_get_highest = 0;
    /// <summary>
    /// Stops OpenWealthActivity from creating a second panel. Only CloseWealthActivity resets it.
    /// </summary>
    private static bool m_isOpen = false;

    RectTransform m_rt;
    GameObject m_objGray1;
    GameObject m_objGray2;

    void Awake()
    {
        m_rt = transform.Find("growUpCanvas/moneyBoard/Scoll/Content").GetComponent<RectTransform>();
        m_objGray1 = transform.Find("growUpCanvas/moneyBoard/btnImage/enter_gray/enterTextImg_gray").gameObject;
        m_objGray2 = transform.Find("growUpCanvas/moneyBoard/btnImage/enter_gray/enterTextImg_yes").gameObject;
        m_over1 = transform.Find("growUpCanvas/moneyBoard/over1").gameObject;
        m_over2 = transform.Find("growUpCanvas/moneyBoard/over2").gameObject;
        m_getDiamondBG = transform.Find("growUpCanvas/moneyBoard/getDiamondBG").gameObject;
        m_noLogBG = transform.Find("growUpCanvas/moneyBoard/noLogBG").gameObject;
        m_shengyu = transform.Find("growUpCanvas/moneyBoard/shengyuBG/shengyu").GetComponent<Text>();
        m_needConsume1 = transform.Find("growUpCanvas/moneyBoard/needConsumeBG/needConsume1").GetComponent<Text>();
        m_needConsume2 = transform.Find("growUpCanvas/moneyBoard/needConsumeBG/needConsume2").GetComponent<Text>();
        m_needConsumeBG = transform.Find("growUpCanvas/moneyBoard/needConsumeBG").GetComponent<Image>();
        m_needInvestBG = transform.Find("growUpCanvas/moneyBoard/needInvestBG").gameObject;
        m_needInvest = transform.Find("growUpCanvas/moneyBoard/needInvestBG/needInvest").GetComponent<Text>();
        m_getDiamond = transform.Find("growUpCanvas/moneyBoard/getDiamondBG/getDiamond").GetComponent<Text>();
        m_enter = transform.Find("growUpCanvas/moneyBoard/btnImage/enter").GetComponent<Button>();
        m_enter_gray = transform.Find("growUpCanvas/moneyBoard/btnImage/enter_gray").GetComponent<Button>();
        m_enter_gray.interactable = false;

        // These handlers stay registered until OnDestroy. CHANGE_MONEY_ACTIVITY_TIPS, which
        // JoinWealth itself sends, triggers another UpdateUI here.
        vp_GlobalEvent.Register(EventName.OPEN_BIG_DIAMOND, OpenDiamond);
        vp_GlobalEvent.Register(EventName.CHANGE_DIAMOND, UpdateUI);
        vp_GlobalEvent.Register(EventName.CHANGE_MONEY_ACTIVITY_TIPS, UpdateUI2);
    }

    void OnDestroy()
    {
        vp_GlobalEvent.Unregister(EventName.OPEN_BIG_DIAMOND, OpenDiamond);
        vp_GlobalEvent.Unregister(EventName.CHANGE_DIAMOND, UpdateUI);
        vp_GlobalEvent.Unregister(EventName.CHANGE_MONEY_ACTIVITY_TIPS, UpdateUI2);
    }


    void Start()
    {
        UpdateUI();
    }

    void Update()
    {
    }


    public void OpenDiamond()
    {
        PresentModel.m_isDeficiency = true;
        DataReportManager.instance.POP_PLACE = DataReportManager.EN_ITEMSOURCE.ITEM_WEALTHACTIVITY;
        PopUiManager.GetInstance().ShowBigDiamond();
    }

    public void UpdateDiamonds()
    {
        m_shengyu.text = MoneyActivityConst.str4 + PlayerDataManager.GetInstance().Diamonds.ToString();
    }

    public static void UpdateData()
    {
        // Config ids are 1-based strings: with m_wealthIndex 0 the row read is "1", and after two
        // joins it is "3".
        m_jomin_limit = WealthActivity.Instance().getIntById((m_wealthIndex + 1).ToString(), "jomin_limit");
        m_diamond_cost = WealthActivity.Instance().getIntById((m_wealthIndex + 1).ToString(), "diamond_cost");
        m_diamond_get_lowest = WealthActivity.Instance().getIntById((m_wealthIndex + 1).ToString(), "diamond_get_lowest");
        m_diamond_get_highest = WealthActivity.Instance().getIntById((m_wealthIndex + 1).ToString(), "diamond_get_highest");
        m_show_diamond_get_highest = WealthActivity.Instance().getIntById((m_wealthIndex + 1).ToString(), "show_diamond_get_highest");
    }

    public void UpdateUI2()
    {
        UpdateUI();
    }

    public void UpdateUI()
    {
        UpdateData();
        UpdateDiamonds();
        // Once every tier is joined, the requirement and reward labels are cleared and hidden and
        // both over markers are shown. Otherwise the labels show m_rmb, the join limit, the
        // displayed top reward and the tier's diamond cost.
        if (IsJoinAll())
        {
            m_needConsume1.text = string.Empty;
            m_needConsume2.text = string.Empty;
            m_needConsumeBG.gameObject.SetActive(false);
            m_needInvest.text = string.Empty;
            m_getDiamond.text = string.Empty;
            m_needInvestBG.SetActive(false);
            m_getDiamondBG.SetActive(false);
            m_over1.SetActive(true);
            m_over2.SetActive(true);

            
        }
        else
        {
            m_over1.SetActive(false);
            m_over2.SetActive(false);

            m_getDiamondBG.SetActive(true);
            m_needInvestBG.SetActive(true);
            m_needConsumeBG.gameObject.SetActive(true);

            m_needConsume1.text = string.Empty + MoneyActivityChange.m_rmb;
            m_needConsume2.text = string.Empty + m_jomin_limit;
            m_needInvest.text = string.Empty + m_show_diamond_get_highest;
            m_getDiamond.text = string.Empty + m_diamond_cost;
        }

        //清空所有gameobj
        Transform t = transform.Find("growUpCanvas/moneyBoard/Scoll/Content");
        GameObject scontent = t.gameObject;
        // Destroy takes effect only at the end of the frame, so children stay in place and
        // index-based iteration visits each one. The new cells below coexist with the old ones
        // until then.
        for (int i = 0; i < scontent.transform.childCount; i++)
        {
            GameObject oldCell = scontent.transform.GetChild(i).gameObject;
            Destroy(oldCell);
        }
        int rowHeight = 47;
        for (int i = 0; i < m_wealthIndex; i++)
        {
            int diamondCost = WealthActivity.Instance().getIntById((i + 1).ToString(), "diamond_cost");
            // Rows are centred on Content using integer arithmetic. With three joined tiers the
            // top offset is 47*2/2 = 47, giving y = 47, 0 and -47. With two tiers it is 47/2 = 23,
            // giving 23 and -24.
            Vector3 position = new Vector3(0.0f, rowHeight * (m_wealthIndex - 1) / 2 + -rowHeight * i, 0.0f);
            GameObject cell = Instantiate(m_wealthCell, position, Quaternion.identity);
            // With worldPositionStays false, position becomes the local position under Content.
            cell.transform.SetParent(t, false);
            Text costText = cell.transform.Find("diamond2").GetComponent<Text>();
            Text gainText = cell.transform.Find("diamond4").GetComponent<Text>();
            costText.text = string.Empty + diamondCost;
            gainText.text = string.Empty + m_getDiamonds[i];
        }
        // Content height grows by one 47-unit row per joined tier. With no joins it is 0 and the
        // empty-log object is shown.
        m_rt.sizeDelta = new Vector2(m_rt.sizeDelta.x, rowHeight * m_wealthIndex);

        if (m_wealthIndex == 0)
        {
            m_noLogBG.SetActive(true);
        }
        else
        {
            m_noLogBG.SetActive(false);
        }

        // There are three button states. All tiers done shows the grey button with m_objGray2,
        // eligible shows the active button, and otherwise the grey button shows m_objGray1.
        if (IsJoinAll())
        {
            m_enter.gameObject.SetActive(false);
            m_enter_gray.gameObject.SetActive(true);
            m_objGray1.SetActive(false);
            m_objGray2.SetActive(true);
        }
        else if (IsCanJoin())
        {
            m_enter.gameObject.SetActive(true);
            m_enter_gray.gameObject.SetActive(false);
        }
        else
        {
            m_enter.gameObject.SetActive(false);
            m_enter_gray.gameObject.SetActive(true);
            m_objGray1.SetActive(true);
            m_objGray2.SetActive(false);
        }

    }

    public static void OpenWealthActivity()
    {
        if (!m_isOpen)
        {
            MoneyActivityChange.m_moneyActivity.SetActive(false);
            m_isOpen = true;

            // The name is set so CloseWealthActivity can find and destroy this panel with
            // GameObject.Find.
            GameObject panel = Instantiate(Resources.Load("MoneyActivity/wealthActivity"), Vector3.zero, Quaternion.identity) as GameObject;
            panel.name = "wealthActivity";
        }
    }

    public void CloseWealthActivity()
    {
        m_isOpen = false;
        Destroy(GameObject.Find("wealthActivity"));
        MoneyActivityChange.m_moneyActivity.SetActive(true);
    }

    public int GetRandomDiamond()
    {
        // The int overload excludes its upper bound, so adding 1 makes the highest value
        // reachable. A lowest of 10 and highest of 20 yields 10 to 20 inclusive.
        return Random.RandomRange(m_diamond_get_lowest, m_diamond_get_highest + 1);
    }

    public bool IsJoinAll()
    {
        if (m_wealthIndex >= WealthActivity.Instance().num())
            return true;
        else
            return false;
    }

    public static bool IsCanJoin()
    {
        // Compares MoneyActivityChange.m_rmb with the current tier's join limit. IsShowTips
        // additionally requires enough diamonds to cover the tier cost.
        if (MoneyActivityChange.m_rmb >= m_jomin_limit)
            return true;
        else
            return false;
    }

    public static bool IsCanDiamonds()
    {
        if (PlayerDataManager.GetInstance().Diamonds >= m_diamond_cost)
            return true;
        else
            return false;
    }

    public static bool IsShowTips()
    {
        if (IsCanJoin() && IsCanDiamonds())
            return true;
        return false;
    }


    public void JoinWealth()
    {
        // 2016-09-28 14:46:19 在最上层面板弹出 钻石不足
        if (!IsCanDiamonds())
        {
            vp_GlobalEvent.Send(EventName.OPEN_BIG_DIAMOND);
            return;
        }

        int gain = GetRandomDiamond();
        m_getDiamonds[m_wealthIndex] = gain;

        // The cost and the gain are applied as two separate balance changes, cost first.
        PlayerDataManager.GetInstance().DiamondsChange(-(int)m_diamond_cost);
        PlayerDataManager.GetInstance().DiamondsChange(gain);
        PopUiManager.GetInstance().ShowPresentPopUI(PopUiManager.EN_PopType.e_CustomGet, "恭喜您获得" + gain + "钻石", false, 0, null);
        
        // The index advances only after the gain is stored at its old value. The state is then
        // saved and the screen redrawn from the next tier's config.
        m_wealthIndex++;
        MoneyActivitySave.SaveAll();
        UpdateUI();

        // Notifies other listeners of the change. This component also receives the event and
        // redraws again through UpdateUI2.
        vp_GlobalEvent.Send(EventName.CHANGE_MONEY_ACTIVITY_TIPS);
    }


}

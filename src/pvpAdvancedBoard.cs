/*
 * Shows a PVP division board that also grants its rewards: InitScore activates the board, picks
 * the tag art, reward column and report source from the board type, finds the division for the
 * score and fills one row per reward. Rows are kept under the grid and reused across calls, and
 * the confirm button only hides the board, with its listener added on enable and cleared on
 * disable.
 */
using UnityEngine;
using UnityEngine.UI;

public class pvpAdvancedBoard : MonoBehaviour {
    public enum BoardType
    {
        Advanced,
        DailyReward
    }

    public Transform AdvancedRewardItems;       

    Button m_confirmButton;
    Text m_DanText;
    Text m_confirmButtonText;
    Image m_ico;
    Image m_tag;
    Image m_bg;
    Transform m_GridLayout;

    int m_score;

    void Awake()
    {
        m_confirmButton = this.transform.Find("confirmButton").GetComponent<Button>();
        m_confirmButtonText = this.transform.Find("confirmButton/Text").GetComponent<Text>();
        m_DanText = this.transform.Find("DanText").GetComponent<Text>();
        m_ico = this.transform.Find("Ico").GetComponent<Image>();
        m_tag = this.transform.Find("tag").GetComponent<Image>();
        m_bg = this.transform.Find("bg").GetComponent<Image>();
        m_GridLayout = this.transform.Find("ScrollRect/GridLayout");
    }
    void OnEnable()
    {
        m_confirmButton.onClick.AddListener(ShutDown);
    }

    void OnDisable()
    {
        // OnEnable adds ShutDown again on each enable, so clearing here keeps it from being
        // attached twice.
        m_confirmButton.onClick.RemoveAllListeners();
    }
    /// <summary>
    /// _boardType follows the enum order: 0 Advanced, 1 DailyReward. Any other value leaves
    /// rewardColumn empty.
    /// </summary>
    public void InitScore(int _score,int _boardType)
    {
        // Activating first lets Awake run on a first show, so the cached children exist before the
        // switch uses them; if the board is already active this does nothing.
        this.gameObject.SetActive(true);
        BoardType _type = (BoardType)_boardType;
        string rewardColumn = string.Empty;
        // ITEM_WHERE stays the report source when _boardType matches neither case.
        DataReportManager.EN_ITEMSOURCE itemSourceType = DataReportManager.EN_ITEMSOURCE.ITEM_WHERE;
        switch (_type)
        {
            case BoardType.Advanced:
                m_tag.sprite = IconManager.Instance.GetSpriteByImgName("pvp/pvpmian_text6");
                m_bg.gameObject.SetActive(true);
                rewardColumn = "Division_reward";
                m_confirmButtonText.text = "确认";
                itemSourceType = DataReportManager.EN_ITEMSOURCE.ITEM_PVPAYSN_SUCCESS_PUSH;
                break;
            case BoardType.DailyReward:
                m_tag.sprite = IconManager.Instance.GetSpriteByImgName("pvp/pvpmian_text7");
                m_bg.gameObject.SetActive(false);
                rewardColumn = "Day_reward";
                m_confirmButtonText.text = "领取";
                itemSourceType = DataReportManager.EN_ITEMSOURCE.ITEM_PVPINTERFACE;
                break;
        }
        this.m_score = _score;

        int divisionNum = PVP_PublicMethod.GetDivision(m_score);
        // A negative division from GetDivision falls back to division 1, so such a score still
        // shows division 1's name, logo and rewards.
        if (divisionNum < 0)
        {
            divisionNum = 1;
        }
        m_ico.sprite = PVP_PublicMethod.GetDivisionLogo(divisionNum);
        m_DanText.text = PVP_points.Instance().getById(divisionNum.ToString(), "Division");

        string rewardStr = PVP_points.Instance().getById(divisionNum.ToString(), rewardColumn);

        GameDefine.ObjectInfo[] rewardInfos = RewardManager.GetReward(rewardStr);
        for (int i = 0; i < rewardInfos.Length; i++)
        {
            Transform item;
            // Rows named AdvancedRewardItems<i> are reused, and only missing ones are cloned.
            item = m_GridLayout.Find("AdvancedRewardItems" + i);
            if (!item)
            {
                item = Instantiate(AdvancedRewardItems);
                // SetParent keeps the clone's world placement by default, so its scale and
                // anchored position are reset next to put it at the grid's local origin at unit
                // scale.
                item.SetParent(m_GridLayout);
                item.localScale = Vector3.one;
                RectTransform rect = item.transform as RectTransform;
                rect.anchoredPosition3D = Vector3.zero;
                item.name = "AdvancedRewardItems" + i;
            }
            item.gameObject.SetActive(true);
            AdvancedRewardItem rewardItem = item.GetComponent<AdvancedRewardItem>();
            rewardItem.init(rewardInfos[i]);

            // Each reward is granted as it is shown, so every InitScore call grants the whole list
            // again, tagged with the source chosen in the switch.
            AddObjectManager.Instance.AddObjectByObjectInfo(rewardInfos[i], (int)itemSourceType);
        }

        // Rows left from an earlier, longer list are hidden.
        for (int i = rewardInfos.Length; i < m_GridLayout.childCount; i++)
        {
            m_GridLayout.GetChild(i).gameObject.SetActive(false);
        }

    }
    /// <summary>
    /// Only hides the board. The rows stay for the next call, which shows the ones it fills.
    /// </summary>
    void ShutDown()
    {
        this.gameObject.SetActive(false);
    }
}

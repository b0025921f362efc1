/*
 * Runs a monthly check-in calendar. TryShow asks the server for the current time, and the reply
 * stores the year, month and day. A new month clears the saved check-in count, the count label and
 * cumulative-reward panel are refreshed, and one item per day of the month is built from the
 * sign_in_<days> table. Pressing either button claims the next day's reward once per calendar day:
 * it marks that item done, grants the item (doubled for VIP on rows flagged for it) and saves
 * today's date as the last check-in. Check-in state lives in SaveManager and PlayerPrefs and is
 * compared against the server date.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class AttendanceMonth: MonoBehaviour
{
    public GameObject m_itemPrefab;

    private Text m_monthDays;

    private Text m_monthNum;

    private AttendanceAdd m_attAddScript;

    private Button m_attButton;

    private Button m_attButtonText;

    private Transform m_checkText;

    /// <summary>
    /// Date parts from the server. They stay 0 until a time reply arrives, and
    /// ShowMonthAttendanceEffect tests m_day against 0 to see whether the date has come in.
    /// </summary>
    private int m_year;
    private int m_month;
    private int m_day;

    private Transform m_scroll;

    private BestHTTP.HTTPRequest request;

   	//===============生命周期函数

    void OnEnable()
    { 

    }

    void OnDisable()
    {
          
    }

    void Awake() 
    {
        // Found three levels up, so this component must sit at a fixed depth inside the attendance
        // window; CloseAttendance deactivates that same ancestor.
        m_checkText = transform.parent.parent.parent.Find("checkText");

        m_monthDays = transform.parent.Find("monthTitle/monthText").GetComponent<Text>();
        m_monthNum = transform.parent.Find("monthTitle/monnthNumText").GetComponent<Text>();
        m_attAddScript = transform.parent.parent.Find("rightBoard/scollAdd/allAddAward").GetComponent<AttendanceAdd>();

        m_attButton = transform.parent.Find("monthBtm/Button").GetComponent<Button>();
        // Both the button and its text child claim the day, and both lose their listeners in
        // OnDestroy.
        m_attButton.onClick.AddListener(AttHand);
        m_attButtonText = transform.parent.Find("monthBtm/Button/Text").GetComponent<Button>();
        m_attButtonText.onClick.AddListener(AttHand);
    }

    void OnDestroy()
    {
        m_attButton.onClick.RemoveAllListeners();
        m_attButtonText.onClick.RemoveAllListeners();
    }

//===============初始化

    // Use this for initialization
    void Start()
    {

    }

    public void TryShow()
    {
        HttpUtility.Instance.HttpRequestTime((int)HttpUtility.HttpFunctionType.HFT_TIME, false, true, OnRquestTime);
    }

    void OnRquestTime( object obj)
    {
        if (obj != null)
        {
            // A null result counts as a network failure, and closing the error popup then hides
            // the whole window.
            System.DateTime presentTime = HttpUtility.StrToDateTime((string)obj);

            m_year = presentTime.Year;
            m_month = presentTime.Month;
            m_day = presentTime.Day;

            m_monthNum.text = m_month.ToString();

            // Runs before the items are built, so a month change has already cleared the count
            // when the calendar is drawn.
            RefreshMonthStatus();

            ShowMonthAttendanceItem();
        }
        else
        {
            PopUiManager.GetInstance().ShowPopUI(PopUiManager.EN_PopType.e_NetError, () =>
            {
                CloseAttendance();
            });
        }
    }


    void GetNetTime(BestHTTP.HTTPRequest originalRequest, BestHTTP.HTTPResponse response)
    {
        if (response != null)
        {
            System.DateTime presentTime = HttpUtility.StrToDateTime(response.DataAsText);
            
            m_year = presentTime.Year;
            m_month = presentTime.Month;
            m_day = presentTime.Day;
          
            m_monthNum.text = m_month.ToString();

            RefreshMonthStatus();

            ShowMonthAttendanceItem();
        }
        else
        {
            PopUiManager.GetInstance().ShowPopUI(PopUiManager.EN_PopType.e_NetError, () =>
            {
                CloseAttendance();
            });
        }
    }

    void AttHand()
    {
        ShowMonthAttendanceEffect();
    }

    void GetNetTime(bool isSucess)
    {
        if (isSucess)
        {
            m_year = NetTimeManager.Instance.m_netTime.Year;
            m_month = NetTimeManager.Instance.m_netTime.Month;
            m_day = NetTimeManager.Instance.m_netTime.Day;

            m_monthNum.text = m_month.ToString();

            RefreshMonthStatus();

            ShowMonthAttendanceItem();
        }
        else
        {
            PopUiManager.GetInstance().ShowPopUI(PopUiManager.EN_PopType.e_NetError, true);
        }
    }

    void RefreshMonthStatus()
    {
        // A different stored month or year resets the monthly check-in count; this must run before
        // RefreshMonthDays so the cleared count is what gets shown.
        if (m_month != SaveManager.Instance.GetLastMonth() || m_year != SaveManager.Instance.GetLastYear())
        {
            SaveManager.Instance.AttendanceMonthDayClear();
        }

        RefreshMonthDays();
        RefreshAttButton();

    }

    //判断时候要禁用按钮
    void RefreshAttButton()
    {
        // The buttons are on only while today is not yet checked in, also in a window reopened.
        bool isDifferentDay = GetIsDifferentDay();
        m_attButton.interactable = isDifferentDay;
        m_attButtonText.interactable = isDifferentDay;
    }

    void RefreshMonthDays()
    {
        m_monthDays.text = SaveManager.Instance.GetAttendanceMonthDay().ToString();
        m_attAddScript.SetAttendanceAddDay();
        m_attAddScript.refreshAllAwardStatus();
    }

    void ShowMonthAttendanceItem()
    {
        // Items go five to a row, and the scroll height is one 105-unit band plus 105 per row.
        // Example: a 31-day month needs ceil(31 / 5) = 7 rows, giving 105 + 735 = 840.
        float itemsPerRow = 5f;

        // The height is set only the first time the scroll child is looked up.
        if (m_scroll == null)
        {
            m_scroll = transform.GetChild(0);

            RectTransform rectTransform = (RectTransform)m_scroll;

            rectTransform.sizeDelta = new Vector3(0, 105f + 105f * Mathf.CeilToInt(GetMonthDays() / itemsPerRow), 0);
        }


        // The reward table is chosen by month length, for example sign_in_30 for a 30-day month,
        // and its rows are keyed by the day number as a string.
        CSVReader csv = ConfigManager.GetCsvData("sign_in_" + GetMonthDays());

        // Items are built only while the scroll is empty, so reopening the window reuses the ones
        // already there.
        if (m_scroll.childCount <= 0)
        {
            for (int i = 0; i < 32; i++)
            {
                int day = i + 1;

                //day limt
                if (day > GetMonthDays())
                    return;

                GameObject item = Instantiate(m_itemPrefab, Vector3.zero, Quaternion.identity);
                item.transform.SetParent(m_scroll, false);
                item.name = "attItem_" + day;
                item.GetComponent<AttendanceItem>().CreateItemStatus(
                     csv.getIntById(day.ToString(), "items_ID"),
                     csv.getIntById(day.ToString(), "items_type"),
                     csv.getIntById(day.ToString(), "items_nub"),
                     csv.getIntById(day.ToString(), "VIP_level")
                     );

            }
        }
    }

    //获取天数判断状态
    bool GetIsDifferentDay()
    {
        // Any difference in year, month or day from the saved last check-in means today has not
        // been claimed; together the three checks compare the full date.
        if (m_year != SaveManager.Instance.GetLastYear())
        {
            return true;
        }
        //判断当月
        if (m_month != SaveManager.Instance.GetLastMonth())
        {
            return true;
        }
        //判断当天
        if (m_day != SaveManager.Instance.GetLastDays())
        {
            return true;
        }

        return false;
    }

    void HideCheckText()
    {
        m_checkText.gameObject.SetActive(false);

        // Moves the text back down by the 120 units the tween raised it, so the next check-in
        // starts from the same spot.
        m_checkText.localPosition = new Vector3(
            m_checkText.localPosition.x,
            m_checkText.localPosition.y - 120,
            m_checkText.localPosition.z);
    }

    void ShowMonthAttendanceEffect()
    {
        // Nothing is claimed before the server's date has arrived.
        if (m_day != 0 && GetIsDifferentDay())
        {
			SaveManager.Instance.SaveAttMonthDay();

            if(m_checkText != null)
            {
                m_checkText.gameObject.SetActive(true);

                m_checkText.DOLocalMoveY(m_checkText.localPosition.y + 120, 1.5f).OnComplete(HideCheckText);
            }

            // Items are named by day. The stored count plus one picks this claim's item, read
            // after SaveAttMonthDay and before SetAttendanceMonthDay writes count + 1.
            Transform itemTransform = transform.Find("scroll/attItem_" + (SaveManager.Instance.GetAttendanceMonthDay() + 1));

            if (itemTransform != null)
            {
                AttendanceItem item = itemTransform.GetComponent<AttendanceItem>();

                if (item != null)
                {
                    item.finishStatus();
                }
            }


            CSVReader csv = ConfigManager.GetCsvData("sign_in_" + GetMonthDays());


            GameDefine.ObjectInfo info;
            info.objectId = csv.getIntById((SaveManager.Instance.GetAttendanceMonthDay() + 1).ToString(), "items_ID");
            info.objectType = (GameDefine.EN_ObjectType)csv.getIntById((SaveManager.Instance.GetAttendanceMonthDay() + 1).ToString(), "items_type");
            // A VIP buyer gets double the amount only on rows whose VIP_level is 1, so items_nub
            // 50 grants 100; every other case grants items_nub as is.
            if(VipManage.GetInstance().GetIsBuyVip())
            {
                if (csv.getIntById((SaveManager.Instance.GetAttendanceMonthDay() + 1).ToString(), "VIP_level") == 1)
                {
                    info.objectNum = (csv.getIntById((SaveManager.Instance.GetAttendanceMonthDay() + 1).ToString(), "items_nub")) * 2;
                }
                else
                {
                    info.objectNum = (csv.getIntById((SaveManager.Instance.GetAttendanceMonthDay() + 1).ToString(), "items_nub"));
                }
            }
            else
            {
                info.objectNum = (csv.getIntById((SaveManager.Instance.GetAttendanceMonthDay() + 1).ToString(), "items_nub"));
            }
         
            AddObjectManager.Instance.AddObjectByObjectInfo(info, (int)AddObjectManager.EN_AddObject.AO_SIGN);

            DataReportManager.instance.RecordFightButton("签到奖励" + (SaveManager.Instance.GetAttendanceMonthDay() + 1));
            SetAttendanceMonthDay();
            // Saving today's date makes GetIsDifferentDay false, so RefreshAttButton below
            // disables the buttons and further presses do nothing until the date changes.
            SaveManager.Instance.SetLastDays(m_day);
            SaveManager.Instance.SetLastMonth(m_month);
            SaveManager.Instance.SetLastYear(m_year);
            DataReportManager.instance.MissionComplete(MissionDataManager.EN_MissionType.e_attMonthDay, "Day" + SaveManager.Instance.GetAttendanceMonthDay());
            if (m_attAddScript != null)  // 对签到3 7 15 30 的显示区域进行显示
            {
                m_attAddScript.refreshAllAwardStatus();
            }

            RefreshAttButton();
        }
    }

	int GetMonthDays()
	{
		// Falls back to 1 when the date parts are out of range, for example still 0 before the
		// server time arrives, because DaysInMonth throws for an invalid month.
		int monthdays = 1;
		try 
		{
			monthdays = System.DateTime.DaysInMonth(m_year, m_month);
		}
		catch 
		{
		}
		return monthdays;
	}

    void SetAttendanceMonthDay()
    {
        int day = SaveManager.Instance.GetAttendanceMonthDay() + 1;

        // The incremented count is written directly under the attendanceMonthDays key before the
        // label and reward panel are redrawn.
        PlayerPrefs.SetInt("attendanceMonthDays", day);

        RefreshMonthDays();

        m_attAddScript.SetAttendanceAddDay();
    }

    public void CloseAttendance()
    {
        if (null != request)
        {
            // Detaching the callback keeps a late reply from reaching this object after the window
            // is hidden.
            request.Callback = null;
            request = null;
        }
        this.transform.parent.parent.parent.gameObject.SetActive(false);
    }
}

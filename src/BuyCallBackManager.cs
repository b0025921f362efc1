/*
 * Receives string callbacks from the SDK and the payment flow, parses them, and hands the results
 * to SdkManager, BuyManager, DataReportManager and other managers. Payment results arrive as
 * pipe-separated text: SdkPayResult strips a leading status word, and PayResultSucceed or
 * PayResultFail append a status code before BuyCallBack splits the fields. The activity callbacks
 * (rebate, fund, sale, push notice, sign-in) first store raw JSON in a field and then request the
 * network time over HTTP. When that reply arrives they parse the stored JSON and check its
 * StartTime and Deadline against the returned time. Update also routes the Android back key to
 * SdkManager.Exit.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using BestHTTP;
using SimpleJSON;
using System;

public class BuyCallBackManager : MonoBehaviour
{
    /// <summary>
    /// The rebate time request. It doubles as a guard, so RequestNetTime sends only while it is
    /// still null.
    /// </summary>
    HTTPRequest request;
    /// <summary>
    /// Static so that the static fund-activity path can use it. It follows the same send-while-null
    /// rule as request.
    /// </summary>
    private static HTTPRequest requestMoney;
    /// <summary>
    /// Set by OpenRebate: true while the fund window contains the network time, false once the time
    /// is past the deadline, and untouched before the window starts.
    /// </summary>
    public static bool m_isOpenMoneyActivity;
    private static string moneyActivityStr = string.Empty;
    private string m_signStr;

    /// <summary>
    /// Raw JSON held between a callback and its time reply. A second callback before the reply
    /// replaces it, and the reply parses whatever string is stored at that moment.
    /// </summary>
    private string rebateStr = string.Empty;
    private string saleStr = string.Empty;
    private string pushStr = string.Empty;
    void Start()
    {

    }
    void Update()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                SdkManager.GetInstance().Exit();
            }
        }
    }


    /// <summary>
    /// PU sdk回调
    /// </summary>
    /// <param name="result"></param>
    public void ZennebexPUCallback(string result)
    {
        // Expects "code|buyId|third". Code 1 reports a view and code 2 a close, each with the kind
        // ID looked up from buyId and the third field passed on as is. Every branch resumes the
        // game, including unknown codes.
        Debug.Log("ZennebexPUCallback-------------->" + result);
        string[] results = result.Split('|');
        if (results[0].Equals("1"))
        {
            PauseGameManager.Instance().ResumeGame();
            DataReportManager.instance.PushView(BuyManager.GetInstance().GetKindIdByBuyId(results[1]), -1, results[2]);
        }
        else if (results[0].Equals("2"))
        {
            PauseGameManager.Instance().ResumeGame();
            DataReportManager.instance.PushCloseView(BuyManager.GetInstance().GetKindIdByBuyId(results[1]) ,-1, results[2]);
        }
        else
        {
            PauseGameManager.Instance().ResumeGame();
        }
    }


    /// <summary>
    /// Resumes the game first, then passes the first five pipe-separated fields to
    /// SdkManager.BuyCallBack, so at least five must be present. The report source is then set to
    /// ITEM_WHERE.
    /// </summary>
    private void BuyCallBack(string result)
    {
        PauseGameManager.Instance().ResumeGame();
        Debugger.Log("result = " + result);

        string[] results = result.Split('|');

        SdkManager.GetInstance().BuyCallBack(results[0], results[1], results[2], results[3], results[4]);
        DataReportManager.instance.POP_PLACE = DataReportManager.EN_ITEMSOURCE.ITEM_WHERE;
    }

    public void PayResultSucceed(string paycode)
    {
        Debugger.Log("PayResult Succeed");

        // Appends "|1" so the status is the last field. For example, "a|b|c|d" becomes "a|b|c|d|1"
        // and the fifth field carries the result.
        BuyCallBack(paycode + "|1");
    }

    public void PayResultFail(string paycode)
    {
        Debugger.Log("PayResult Fail");
        // "|2" marks failure in the same position.
        BuyCallBack(paycode + "|2");
    }

    /// <summary>
    /// 官渠支付回调
    /// </summary>
    /// <param name="result"></param>
    public void SdkPayResult(string result)
    {

        Debugger.Log("zennebex sdk result = " + result);
        string[] results = result.Split('|');
        // The leading word picks the path, and Substring drops it together with its pipe, so
        // "succeed|x|y" passes "x|y" on. "cancel" counts as failure; any other word is ignored.
        if (results[0].Equals("fail") || results[0].Equals("cancel"))
        {
            PayResultFail(result.Substring(results[0].Length + 1));

        }
        else if(results[0].Equals("succeed"))
        {
            PayResultSucceed(result.Substring(results[0].Length + 1));

        }
    }

    /// <summary>
    /// 音乐回调 官渠
    /// </summary>
    /// <param name="result"></param>
    public void MusicCallBack(string result)
    {

    }

    public void OnResumeCallBack()
    {

    }

    
    public void OnPauseCallBack()
    {
    }

    public void SDKCallBack(string result)
    {
        JSONNode jd = JSON.Parse(result);
        // The JSON is forwarded only when Parse returns a node. NetWorkCallBack follows the same
        // pattern for PushManager.
        if (jd != null)
        {
            NewPayManager.Instance.GetNewPayConfig(jd);
        }
    }

    public void NetWorkCallBack(string result)
    {
        JSONNode jd = JSON.Parse(result);
        if (jd != null)
        {
            PushManager.Instance.GetConfig(jd);
        }
    }

    void RequestNetTime()
    {
        // Sends only while request is null, and this class never sets it back to null.
        if (request == null)
        {
            request = HttpUtility.Instance.GetTimeHttp();
            request.MethodType = BestHTTP.HTTPMethods.Post;
            request.ConnectTimeout = TimeSpan.FromSeconds(2);
            // Two-second connect and overall timeouts. The receiving method does nothing when
            // response is null.
            request.Timeout = System.TimeSpan.FromSeconds(2);
            request.Callback = GetNetTime;
            request.Send();
        }
    }

    void GetNetTime(HTTPRequest originalRequest, HTTPResponse response)
    {
        if (request != null && response != null)
        {
            // The activity window is checked against this server time, not the device clock.
            DateTime netTime = HttpUtility.StrToDateTime(response.DataAsText);
            JSONNode jd = JSON.Parse(rebateStr);
            UDActMgr.Instance.OpenRebate(jd, netTime);
        }
    }

    public void RebateCallBack(string result)
    {
        rebateStr = result;
        RequestNetTime();
    }


    private void ReplacementCallBack(string result)
    {
        // Keeps only the first pipe-separated field, so SupplyStrList ends up with exactly one
        // entry.
        BuyManager.GetInstance().SupplyStrList.Clear();
        string[] results = result.Split('|');
        BuyManager.GetInstance().SupplyStrList.Add(results[0]);
    }
    public void MoneyActivityCallBack(string result)
    {
        moneyActivityStr = result;
        MoneyActivityTime();
    }

    static void MoneyActivityTime()
    {
        if (requestMoney == null)
        {
            requestMoney = HttpUtility.Instance.GetTimeHttp();
            requestMoney.MethodType = BestHTTP.HTTPMethods.Post;
            requestMoney.ConnectTimeout = TimeSpan.FromSeconds(2);
            requestMoney.Timeout = System.TimeSpan.FromSeconds(2);
            requestMoney.Callback = GetNetTimeMoney;
            requestMoney.Send();
        }
    }

    static void GetNetTimeMoney(HTTPRequest originalRequest, HTTPResponse response)
    {
        if (response != null)
        {
            DateTime netTime = HttpUtility.StrToDateTime(response.DataAsText);
            JSONNode jd = JSON.Parse(moneyActivityStr);
            OpenRebate(jd, netTime);
        }
    }

    /// <summary>
    /// With Status 1, a netTime inside [StartTime, Deadline], ends included, turns the fund
    /// activity on, and a time past Deadline turns it off. A time before StartTime, or any other
    /// status, changes nothing. Both changing branches send OPEN_MONEY_ACTIVITY and persist
    /// m_isOpenMoney through SaveAll.
    /// </summary>
    public static void OpenRebate(JSONNode node, DateTime netTime)
    {
        UDAct udact = new UDAct();
        if (node["Status"] != null)
        {
            udact.m_status = node["Status"].AsInt;
        }
        udact.m_beginTime = (string)node["StartTime"];
        udact.m_endTime = (string)node["Deadline"];

        // Convert.ToDateTime parses with the current culture and throws FormatException on text
        // that is not a date.
        DateTime beginTime = Convert.ToDateTime(udact.m_beginTime);
        DateTime endTime = Convert.ToDateTime(udact.m_endTime);
        //获取网站返回数据 开启和关闭活动
        if (udact.m_status == 1)
        {
            if (DateTime.Compare(beginTime, netTime) <= 0 && DateTime.Compare(netTime, endTime) <= 0)
            {
                //显示金币
                m_isOpenMoneyActivity = true;
                vp_GlobalEvent.Send(EventName.OPEN_MONEY_ACTIVITY);
                MoneyActivityChange.m_isOpenMoney = 1;
                MoneyActivitySave.SaveAll();
            }
            else if (DateTime.Compare(netTime, endTime) > 0)
            {
                //开启金币活动关闭
                m_isOpenMoneyActivity = false;
                vp_GlobalEvent.Send(EventName.OPEN_MONEY_ACTIVITY);
                MoneyActivityChange.m_isOpenMoney = 0;
                MoneyActivitySave.SaveAll();
            }

        }
    }

    /// <summary>
    /// Walks the data entries only when status is 0 and dispatches each by active_name. Unknown
    /// names are skipped, and several entries can start several time requests at once.
    /// </summary>
    private void ActiveInfoCallBack(JSONNode node)
    {
        if (node["status"] != null && node["status"].AsInt == 0)
        {
            for (int i = 0; i < node["data"].Count; i++)
            {
                string activeName = (string)node["data"][i]["active_name"];
                JSONNode jd = node["data"][i];
                string actiData = jd.ToString();
                if (activeName == "fund")
                {
                    MoneyActivityCallBack(actiData);
                }
                else if (activeName == "sale")
                {
                    SaleCallBack(actiData);
                }
                else if (activeName == "push_notice")
                {
                    PushNoticeCallback(actiData);
                }
                else if (activeName == "sign_in")
                {
                    SignInCallBack(actiData);
                }
            }
        }
    }

    public void ActiveInfoCallBack(string result)
    {
        JSONNode jd = JSON.Parse(result);
        ActiveInfoCallBack(jd);
    }

    /// <summary>
    /// 签到信息
    /// </summary>
    /// <param name="result"></param>
    public void SignInCallBack(string result)
    {
        // Unlike the rebate and fund paths, sign-in, sale and notice build a fresh request on
        // every call, with no guard.
        m_signStr = result;
        HTTPRequest request = HttpUtility.Instance.GetTimeHttp();
        request.MethodType = BestHTTP.HTTPMethods.Post;
        request.ConnectTimeout = TimeSpan.FromSeconds(5);
        request.Timeout = TimeSpan.FromSeconds(5);
        request.Callback = GetSignInNetTime;
        request.Send();

    }

    void GetSignInNetTime(HTTPRequest originalResuqest, HTTPResponse response)
    {
        if (response != null)
        {
            DateTime netTime = HttpUtility.StrToDateTime(response.DataAsText);
            // m_signStr is read when the reply arrives, so the newest sign-in string is used.
            SignIn(m_signStr, netTime);
        }
    }

    /// <summary>
    /// Stores the status and the unparsed StartTime and Deadline strings in GameDefine.SIGN_ACT.
    /// </summary>
    void SignIn(string str, DateTime netTime)
    {
        JSONNode jd = JSON.Parse(str);
        UDAct udact = new UDAct();
        if (jd["Status"] != null)
        {
            udact.m_status = jd["Status"].AsInt;
        }
        udact.m_beginTime = (string)jd["StartTime"];
        udact.m_endTime = (string)jd["Deadline"];
        GameDefine.SIGN_ACT = udact;
    }


    public void SaleCallBack(string result)
    {
        saleStr = result;
        HTTPRequest request = HttpUtility.Instance.GetTimeHttp();
        request.MethodType = BestHTTP.HTTPMethods.Post;
        request.ConnectTimeout = TimeSpan.FromSeconds(2);
        request.Timeout = TimeSpan.FromSeconds(2);
        request.Callback = GetSaleNetTime;
        request.Send();
    }

    void GetSaleNetTime(HTTPRequest originalRequest, HTTPResponse response)
    {
        if (response != null)
        {
            DateTime netTime = HttpUtility.StrToDateTime(response.DataAsText);
            OpenSale(saleStr, netTime);
        }
    }

    /// <summary>
    /// Inside an active window, HStoreInit is called first and then one HStoreData is added per
    /// data entry. Outside the window the store is left as it was.
    /// </summary>
    void OpenSale(string str, DateTime netTime)
    {
        JSONNode jd = JSON.Parse(str);
        UDAct udact = new UDAct();
        if (jd["Status"] != null)
        {
            udact.m_status = jd["Status"].AsInt;
        }
        udact.m_beginTime = (string)jd["StartTime"];
        udact.m_endTime = (string)jd["Deadline"];
        DateTime beginTime = Convert.ToDateTime(udact.m_beginTime);
        DateTime endTime = Convert.ToDateTime(udact.m_endTime);
        if (udact.m_status == 1)
        {
            if (DateTime.Compare(beginTime, netTime) <= 0 && DateTime.Compare(netTime, endTime) <= 0)
            {
                //显示活动界面
                BuyManager.GetInstance().HStoreInit();
                for (int i = 0; i < jd["data"].Count; i++)
                {
                    HStoreData hdata = new HStoreData();
                    // goods_ID is cast straight to EN_KindType, so the server's numbers must match
                    // the enum values.
                    hdata.KindID = (BuyManager.EN_KindType)jd["data"][i]["goods_ID"].AsInt;
                    hdata.GoodTag = jd["data"][i]["shop_type"].AsInt;
                    hdata.Price = jd["data"][i]["price"].AsFloat;
                    hdata.SalePrice = jd["data"][i]["sale_price"].AsFloat;
                    hdata.SalePercent = jd["data"][i]["sale_percent"].AsFloat;
                    hdata.KindName = (string)jd["data"][i]["describe"];
                    BuyManager.GetInstance().AddHStoreData(hdata);
                }
            }
        }


    }

    public void PushNoticeCallback(string result)
    {
        pushStr = result;
        HTTPRequest request = HttpUtility.Instance.GetTimeHttp();
        request.MethodType = BestHTTP.HTTPMethods.Post;
        request.ConnectTimeout = TimeSpan.FromSeconds(5);
        request.Timeout = TimeSpan.FromSeconds(5);
        request.Callback = GetNoticeNetTime;
        request.Send();
    }

    void GetNoticeNetTime(HTTPRequest originalRequest, HTTPResponse response)
    {
        if (response != null)
        {
            DateTime netTime = HttpUtility.StrToDateTime(response.DataAsText);
            PushNotice(pushStr, netTime);
        }
    }

    /// <summary>
    /// Adds the whole parsed JSON to NoticeBoardData only when status is 1 and netTime lies within
    /// the inclusive window.
    /// </summary>
    void PushNotice(string str, DateTime netTime)
    {
        JSONNode jd = JSON.Parse(str);
        UDAct udact = new UDAct();
        if (jd["Status"] != null)
        {
            udact.m_status = jd["Status"].AsInt;
        }
        udact.m_beginTime = (string)jd["StartTime"];
        udact.m_endTime = (string)jd["Deadline"];

        DateTime beginTime = Convert.ToDateTime(udact.m_beginTime);
        DateTime endTime = Convert.ToDateTime(udact.m_endTime);
        if (udact.m_status == 1)
        {
            if (DateTime.Compare(beginTime, netTime) <= 0 && DateTime.Compare(netTime, endTime) <= 0)
            {
                //显示活动界面
                NoticeBoardData.Instance.AddNoticeData(jd);
                
            }
        }

    }
}

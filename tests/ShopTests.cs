/*
 * Drives the shop and payment callbacks and checks what each result leads to. Most tests make a
 * BuyCallBackManager and call its result methods with the strings the payment side would deliver.
 * The asserts then check diamonds granted, reported analytics events, the chosen payment route,
 * activity state, popups and saved counters. Global event handlers are registered only around the
 * calls they observe and unregistered afterwards; in P1 this happens in a finally, so the handler
 * is removed even when an assert fails. Work that finishes on a later frame is advanced with
 * UnityHost.Step, RunFor or Pump, so asserts placed after a step depend on that frame having run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using Xunit;

public class ShopTests : EngineTest
{
    /// <summary>
    /// Each call creates a new GameObject named by SdkManager.CALLBACK_OBJECT, with a fresh
    /// BuyCallBackManager on it. Tests call the result methods on the returned component directly.
    /// </summary>
    static BuyCallBackManager CallbackObject()
    {
        return new GameObject(SdkManager.CALLBACK_OBJECT).AddComponent<BuyCallBackManager>();
    }

    [Fact]
    public void P1_GoodsAreGrantedOnlyWhenPaid()
    {
        BuyCallBackManager sdk = CallbackObject();
        // Collects every EN_PAYSTATE sent on SDKPAYHANDLE, in arrival order, so the final assert
        // checks both how many results were reported and their sequence.
        var results = new List<EN_PAYSTATE>();
        vp_GlobalCallback<BuyManager.EN_KindType, EN_PAYSTATE> handle = (kind, state) => results.Add(state);
        vp_GlobalEvent<BuyManager.EN_KindType, EN_PAYSTATE>.Register(EventName.SDKPAYHANDLE, handle);
        try
        {
            // Baseline for the grants below, which are checked as offsets from it: +300 after one
            // success, +600 after two.
            int diamonds = PlayerDataManager.GetInstance().Diamonds;
            // Pay pauses the game (timeScale 0) while it waits for a result.
            SdkManager.GetInstance().Pay(BuyManager.EN_KindType.e_VIPPre);
            Assert.Equal(0f, Time.timeScale);
            // With nothing answering, one frame resolves the purchase as a failure: a single FAIL
            // is reported, timeScale returns to 1 and the diamonds are unchanged.
            UnityHost.Step();
            Assert.Equal(new[] { EN_PAYSTATE.PAYSTATE_FAIL }, results);
            Assert.Equal(1f, Time.timeScale);
            Assert.Equal(diamonds, (int)PlayerDataManager.GetInstance().Diamonds);

            // POP_PLACE is set before the success so the assert below can see the success reset it
            // to ITEM_WHERE.
            DataReportManager.instance.POP_PLACE = DataReportManager.EN_ITEMSOURCE.ITEM_SHOP;
            // PayResultSucceed takes the bare pipe-separated result. This one adds 300 diamonds
            // and raises the saved "newpay_paycount" from 0 to 1.
            sdk.PayResultSucceed("10|007|30|1");
            Assert.Equal(diamonds + 300, (int)PlayerDataManager.GetInstance().Diamonds);
            Assert.Equal(DataReportManager.EN_ITEMSOURCE.ITEM_WHERE, DataReportManager.instance.POP_PLACE);
            Assert.Equal(1, ObscuredPrefs.GetInt("newpay_paycount", 0));
            // SdkPayResult takes the same fields behind a leading status word. The succeed line
            // grants another 300 (+600 in total). The cancel line grants nothing but still reports
            // FAIL, giving the four-state list asserted below.
            sdk.SdkPayResult("succeed|10|007|30|2");
            sdk.SdkPayResult("cancel|10|007|30|3");
            Assert.Equal(diamonds + 600, (int)PlayerDataManager.GetInstance().Diamonds);
            Assert.Equal(new[] { EN_PAYSTATE.PAYSTATE_FAIL, EN_PAYSTATE.PAYSTATE_SUCCEED, EN_PAYSTATE.PAYSTATE_SUCCEED, EN_PAYSTATE.PAYSTATE_FAIL }, results);
        }
        finally { vp_GlobalEvent<BuyManager.EN_KindType, EN_PAYSTATE>.Unregister(EventName.SDKPAYHANDLE, handle); }
    }

    [Fact]
    public void P2_PushPopupShowAndCloseAreReported()
    {
        // Drops earlier recorded calls so only this test's onEvent calls are matched.
        AnalyticsRecorder.Clear();
        // Paused first so the assert can show the popup callbacks leave timeScale at 1.
        PauseGameManager.Instance().PauseGame();
        BuyCallBackManager sdk = CallbackObject();
        // The leading field picks the action: 1 gives the show label and 2 the close label in
        // data3. The last field ends up as the "_level3" suffix of data2.
        sdk.ZennebexPUCallback("1|007|level3");
        sdk.ZennebexPUCallback("2|007|level3");
        Assert.Equal(1f, Time.timeScale);
        // The second argument of each recorded onEvent call is the dictionary of report fields
        // read below.
        List<KeyValuePair<string, object[]>> events = AnalyticsRecorder.Calls.FindAll(c => c.Key == "DREvent.onEvent");
        Assert.Equal(new[] { "展示", "关闭" }, events.ConvertAll(e => ((Dictionary<string, string>)e.Value[1])["data3"]));
        Assert.EndsWith("_level3", ((Dictionary<string, string>)events[0].Value[1])["data2"]);
    }

    [Fact]
    public void P3_SdkConfigChoosesThePayment()
    {
        BuyCallBackManager sdk = CallbackObject();
        // The config sets count 2 and sum 50. With the old UI and nothing spent, GetSdkName
        // answers SMS_MINUS.
        sdk.SDKCallBack("{\"count\":2,\"sum\":50}");
        Assert.Equal(EN_PAYMENT.SMS_MINUS, NewPayManager.Instance.GetSdkName());
        // The UI flag alone switches the answer to SMS_ADD.
        NewPayManager.Instance.UseNewUI = true;
        Assert.Equal(EN_PAYMENT.SMS_ADD, NewPayManager.Instance.GetSdkName());
        NewPayManager.Instance.UseNewUI = false;
        // A saved spend of 51, above the sum of 50, gives EXCEED. Below, spend 0 with a pay count
        // of 2, equal to count, gives EXCEED as well.
        SaveManager.Instance.SaveCostMoney(51);
        Assert.Equal(EN_PAYMENT.EXCEED, NewPayManager.Instance.GetSdkName());
        SaveManager.Instance.SaveCostMoney(0);
        ObscuredPrefs.SetInt("newpay_paycount", 2);
        Assert.Equal(EN_PAYMENT.EXCEED, NewPayManager.Instance.GetSdkName());
    }

    [Fact]
    public void P4_ActivityCallbacksOpenByTheServerTime()
    {
        // The server supplies the clock that the activity callbacks compare their windows against.
        using (GameServer server = GameServer.Start())
        {
            // The clock sits inside the window that every entry below uses, so each listed
            // activity is open.
            server.Clock = new DateTime(2026, 5, 10, 12, 0, 0);
            BuyCallBackManager sdk = CallbackObject();
            GameObject entry = new GameObject("moneyEntry");
            entry.AddComponent<MoneyActivityChange>();
            // Starts inactive, so activeSelf later shows that the callbacks turned the money
            // activity entry on.
            entry.SetActive(false);
            // Status, StartTime and Deadline fragment spliced into each activity entry and into
            // the rebate reply.
            string window = "\"Status\":1,\"StartTime\":\"2026-05-01 00:00:00\",\"Deadline\":\"2026-05-31 23:59:59\"";
            // One reply carries several activities keyed by active_name. The sale item becomes the
            // only store entry, the notice becomes the only notice, and sign_in fills SIGN_ACT. An
            // entry with an unrecognized name and no window is passed too, and the others still
            // apply.
            sdk.ActiveInfoCallBack("{\"status\":0,\"data\":[" +
                "{\"active_name\":\"fund\"," + window + "}," +
                "{\"active_name\":\"sale\"," + window + ",\"data\":[{\"goods_ID\":9,\"shop_type\":2,\"price\":60,\"sale_price\":30,\"sale_percent\":0.5,\"describe\":\"特惠\"}]}," +
                "{\"active_name\":\"push_notice\"," + window + ",\"data\":[{\"model\":1,\"order\":1,\"contant\":\"维护公告\"}]}," +
                "{\"active_name\":\"sign_in\"," + window + "}," +
                "{\"active_name\":\"unknown\"}]}");
            sdk.RebateCallBack("{" + window + "}");
            // Polls until all five results are in place, so the asserts below don't run before the
            // callbacks finish.
            Pump(() => BuyCallBackManager.m_isOpenMoneyActivity && GameDefine.SIGN_ACT != null && NoticeBoardData.Instance.NoticeList.Count == 1
                && BuyManager.GetInstance().m_hStoreList.Count == 1 && UDActMgr.Instance.m_isOpenRebate);
            Assert.Equal(1, MoneyActivityChange.m_isOpenMoney);
            // The sale's goods_ID 9 with shop_type 2 ends up as kind e_BestPre.
            Assert.Equal(BuyManager.EN_KindType.e_BestPre, BuyManager.GetInstance().m_hStoreList[0].KindID);
            Assert.Equal("2026-05-31 23:59:59", GameDefine.SIGN_ACT.m_endTime);
            Assert.Equal("维护公告", NoticeBoardData.Instance.NoticeList[0].content);
            Assert.True(entry.activeSelf);
            // OpenRebate takes "now" as an argument. A time after the deadline closes the money
            // activity, zeroes m_isOpenMoney and hides the entry; a time back inside the window
            // shows the entry again.
            BuyCallBackManager.OpenRebate(SimpleJSON.JSON.Parse("{" + window + "}"), new DateTime(2026, 6, 1));
            Assert.False(BuyCallBackManager.m_isOpenMoneyActivity);
            Assert.Equal(0, MoneyActivityChange.m_isOpenMoney);
            Assert.False(entry.activeSelf);
            BuyCallBackManager.OpenRebate(SimpleJSON.JSON.Parse("{" + window + "}"), new DateTime(2026, 5, 20));
            Assert.True(entry.activeSelf);
        }
    }

    [Fact]
    public void P5_BackKeyOnAndroidExits()
    {
        // Only the callback object is created, so the Escape handling checked here runs from it.
        CallbackObject();
        UnityHost.PressKey(KeyCode.Escape);
        UnityHost.Step();
        // Off Android, the Escape press doesn't quit.
        Assert.False(Application.isQuitting);
        UnityHost.Platform = RuntimePlatform.Android;
        // Switching the platform without a key press that frame doesn't quit either; the press has
        // to happen on Android.
        UnityHost.Step();
        Assert.False(Application.isQuitting);
        UnityHost.PressKey(KeyCode.Escape);
        UnityHost.Step();
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void P6_WealthActivityJoinsWithDiamonds()
    {
        // Loads the saved money activity state that the wealth board reads.
        MoneyActivitySave.LoadAll();
        GameObject entry = new GameObject("moneyEntry");
        entry.AddComponent<MoneyActivityChange>();
        BuyCallBackManager sdk = CallbackObject();
        // Opens the rebate window with "now" inside it, so recharges made below count toward the
        // activity.
        BuyCallBackManager.OpenRebate(SimpleJSON.JSON.Parse("{\"Status\":1,\"StartTime\":\"2026-05-01\",\"Deadline\":\"2026-05-31\"}"), new DateTime(2026, 5, 10));
        // These 40, plus the 60 granted by the paid recharge below, make the 100 asserted as
        // remaining.
        PlayerDataManager.GetInstance().DiamondsChange(40);
        // Opening the wealth board hides the activity entry until the board is closed.
        WealthChange.OpenWealthActivity();
        UnityHost.Step();
        Assert.False(entry.activeSelf);
        Transform board = GameObject.Find("wealthActivity").transform.Find("growUpCanvas/moneyBoard");
        // Row "1" of the wealth table holds the first tier's diamond cost and the bounds of its
        // random reward.
        int cost = WealthActivity.Instance().getIntById("1", "diamond_cost");
        Assert.Equal(cost.ToString(), board.Find("getDiamondBG/getDiamond").GetComponent<Text>().text);
        // The join button stays hidden until the tier's recharge is met.
        Assert.False(board.Find("btnImage/enter").gameObject.activeSelf);

        // Tier 1 needs a recharge of 6 during the activity: only a paid one counts; its 60 diamonds show.
        sdk.PayResultFail("0|001|6|1");
        // The failed pay just before this leaves the counted recharge at 0.
        Assert.Equal("0", board.Find("needConsumeBG/needConsume1").GetComponent<Text>().text);
        sdk.PayResultSucceed("0|001|6|2");
        Assert.Equal("6", board.Find("needConsumeBG/needConsume1").GetComponent<Text>().text);
        Assert.Equal(6, PlayerPrefs.GetInt("MoneyActivity_rmb"));
        Assert.Equal("剩余钻石：100", board.Find("shengyuBG/shengyu").GetComponent<Text>().text);
        Assert.True(board.Find("btnImage/enter").gameObject.activeSelf);

        // Counts the CHANGE_MONEY_ACTIVITY_TIPS broadcasts made during the one join click.
        int tips = 0;
        vp_GlobalCallback tip = () => tips++;
        vp_GlobalEvent.Register(EventName.CHANGE_MONEY_ACTIVITY_TIPS, tip);
        board.Find("btnImage/enter").GetComponent<Button>().onClick.Invoke();
        vp_GlobalEvent.Unregister(EventName.CHANGE_MONEY_ACTIVITY_TIPS, tip);
        // The rolled reward is kept in m_getDiamonds[0]. Diamonds become 100 - cost + gain, the
        // popup names the gain, and the saved wealthIndex moves to 1.
        int gain = WealthChange.m_getDiamonds[0];
        Assert.InRange(gain, WealthActivity.Instance().getIntById("1", "diamond_get_lowest"), WealthActivity.Instance().getIntById("1", "diamond_get_highest"));
        Assert.Equal(100 - cost + gain, (int)PlayerDataManager.GetInstance().Diamonds);
        Assert.Equal("恭喜您获得" + gain + "钻石", PopText());
        Assert.Equal(1, PlayerPrefs.GetInt("MoneyActivity_wealthIndex"));
        Assert.Equal(1, tips);
        // One frame lets the history list build its first cell.
        UnityHost.Step();
        Transform cell = board.Find("Scoll/Content").GetChild(0);
        Assert.Equal(gain.ToString(), cell.Find("diamond4").GetComponent<Text>().text);

        // Spends every diamond so the next join can't be paid.
        PlayerDataManager.GetInstance().DiamondsChange(-PlayerDataManager.GetInstance().Diamonds);
        board.Find("btnImage/enter").GetComponent<Button>().onClick.Invoke();
        // Without diamonds, the index stays at 1, PresentModel marks the shortage and the
        // BigDiamond pop opens instead.
        Assert.Equal(1, WealthChange.m_wealthIndex);
        Assert.True(PresentModel.m_isDeficiency);
        Assert.Equal("BigDiamond(Clone)", PopUiManager.GetInstance().CurPop.name);
        board.Find("closeButton").GetComponent<Button>().onClick.Invoke();
        // After the frame the board is gone and the activity entry shows again.
        UnityHost.Step();
        Assert.Null(GameObject.Find("wealthActivity"));
        Assert.True(entry.activeSelf);
    }

    [Fact]
    public void P7_FirstBuyCloseButtonRemovesThePopup()
    {
        GameObject popup = Open("PopUI/FirstBuyDiamond");
        popup.transform.Find("closeButton").GetComponent<Button>().onClick.Invoke();
        // The step lets the removal complete before Find looks for the popup.
        UnityHost.Step();
        Assert.Null(GameObject.Find("FirstBuyDiamond(Clone)"));
    }

    [Fact]
    public void P8_NoticeBoardsShowInOrderAndCloseToTheNext()
    {
        NoticeBoardData data = NoticeBoardData.Instance;
        // Clears boards left from earlier runs. AddNoticeData then orders the list by order,
        // turning the input 2,1 into 1,2.
        data.NoticeBoardList.Clear();
        data.AddNoticeData(SimpleJSON.JSON.Parse("{\"data\":[{\"model\":3,\"order\":2,\"model_picture\":\"Notice/pic/notice_1\",\"contant\":\"新版本&上线\"},{\"model\":1,\"order\":1,\"contant\":\"停服维护\"}]}"));
        Assert.Equal(new[] { 1, 2 }, data.NoticeList.ConvertAll(n => n.order));
        var boards = new List<Transform>();
        for (int i = 0; i < 2; i++)
        {
            // Each board gets its notice and a 1-based position through UPDATE_NOTICE.
            boards.Add(Open("Notice/NoticeCanvas").transform.Find("NoticeBoard"));
            vp_TargetEvent<NoticeBoardData.NoticeData, int>.Send(boards[i], EventName.UPDATE_NOTICE, data.NoticeList[i], i + 1);
        }
        // Model 1 shows the word panel. Model 3 shows the picture panel, with "&" turned into a
        // newline and the sprite named by the last segment of model_picture.
        Assert.True(boards[0].Find("PanelBg/WordPanel").gameObject.activeSelf);
        Assert.False(boards[0].Find("PanelBg/WpPanel").gameObject.activeSelf);
        Assert.Equal("新版本\n上线", boards[1].Find("PanelBg/WpPanel/scrollrect/Info").GetComponent<Text>().text);
        Assert.Equal("notice_1", boards[1].Find("PanelBg/WpPanel/Image").GetComponent<Image>().sprite.name);

        // Closing a board that isn't last sends SHOW_UPDATE with its position; closing the last
        // sends CHECK_VERSION_UPDATE instead.
        var closed = new List<string>();
        vp_GlobalCallback<int> next = order => closed.Add("next " + order);
        vp_GlobalCallback check = () => closed.Add("check");
        vp_GlobalEvent<int>.Register(EventName.SHOW_UPDATE, next);
        vp_GlobalEvent.Register(EventName.CHECK_VERSION_UPDATE, check);
        boards[0].Find("PanelBg/CloseButton").GetComponent<Button>().onClick.Invoke();
        boards[1].Find("PanelBg/CloseButton").GetComponent<Button>().onClick.Invoke();
        vp_GlobalEvent<int>.Unregister(EventName.SHOW_UPDATE, next);
        vp_GlobalEvent.Unregister(EventName.CHECK_VERSION_UPDATE, check);
        Assert.Equal(new[] { "next 1", "check" }, closed);
        UnityHost.Step();
        // Unity's == reports a destroyed object as null, so this checks that the first board was
        // destroyed.
        Assert.True(boards[0] == null);

        // Builds 20 entries ranked 1 to 20, with scores between 40 and 99 that fall strictly as
        // the rank grows.
        data.RefreshInfiniteRank();
        Assert.Equal(20, data.InfiniteRankData.Count);
        for (int i = 0; i < 20; i++)
        {
            Assert.Equal(i + 1, data.InfiniteRankData[i].m_netRank);
            Assert.InRange(data.InfiniteRankData[i].m_netScore, 40, 99);
            if (i > 0) Assert.True(data.InfiniteRankData[i].m_netScore < data.InfiniteRankData[i - 1].m_netScore);
        }
    }
}

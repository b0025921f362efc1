/*
 * Checks that DataReportManager's report calls reach the analytics back ends, as AnalyticsRecorder
 * logs them: pairs of a back-end method name and its argument array. Each test calls report
 * methods, then picks the newest logged call of one method, or the newest DREvent.onEvent for one
 * event id, and compares its arguments or its data fields. The constructor empties the log, so a
 * call left from an earlier test can never be the one matched.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class AnalyticsTests : EngineTest
{
    /// <summary>
    /// xUnit builds a new test class instance for each test, so this is read again before every
    /// test.
    /// </summary>
    readonly DataReportManager m_report = DataReportManager.instance;

    public AnalyticsTests() { AnalyticsRecorder.Clear(); }

    /// <summary>
    /// Enumerable.Last throws when no call of that method was logged, so a missing report fails the
    /// test with an exception rather than an assertion message.
    /// </summary>
    static object[] Last(string method) { return AnalyticsRecorder.Calls.Last(c => c.Key == method).Value; }
    static Dictionary<string, string> LastEvent(string id)
    {
        // Events pass through DREvent.onEvent with the event id as the first argument and a
        // dictionary of string fields as the second; this returns the fields of the newest event
        // with that id.
        return (Dictionary<string, string>)AnalyticsRecorder.Calls.Last(c => c.Key == "DREvent.onEvent" && (string)c.Value[0] == id).Value[1];
    }

    [Fact]
    public void A1_LedgerReportsCurrencyAndItems()
    {
        PlayerDataManager.GetInstance().GoldMoney = 1200;
        m_report.DataReportInit();
        // Assert.Equal on object arrays compares each element with its type, so the coin count
        // must be logged as the long 1200, not as an int.
        Assert.Equal(new object[] { 1200L, "金币" }, Last("DRCoin.setCoinNum"));
        Assert.Equal(new object[] { "1.0.0" }, Last("DRAccount.setGameServer"));

        m_report.useGold(2, 300, 900);
        Assert.Equal("300", LastEvent("moneyconsume")["data2"]);
        m_report.getGoldNew(2, 50, 950);
        m_report.getDiamondNew(2, 20, 20);
        Assert.Equal(new object[] { 20.0, "礼包开出" }, Last("TDGAVirtualCurrency.OnReward"));
        m_report.GetHonor(2, 7, 7);
        Dictionary<string, string> gain = LastEvent("moneyadd");
        Assert.Equal("7", gain["data2"]);
        // The field ends with the stage number, 1 here; the level test sets levelNum back to 1 in
        // its finally block, so this still holds after it runs.
        Assert.EndsWith("_关卡_1", gain["data3"]);
        m_report.useDiamond(BuyManager.EN_KindType.e_ReBornPre, 10, 10);
        Assert.Equal("10", LastEvent("moneyconsume")["data2"]);

        m_report.GetWeaponsDebris("AK碎片", 3, 2);
        m_report.ConsumeWeaponsDebris("AK碎片", 1, 2);
        // The third argument of DRItem.get is the number of pieces gained, 3, not the total of 2
        // passed last.
        Assert.Equal(3, (int)Last("DRItem.get")[2]);
        Assert.Equal("AK碎片", Last("DCItem.consume")[0]);
        Assert.Equal("3", LastEvent("pieceadd")["data2"]);
        Assert.Equal("1", LastEvent("piececonsume")["data2"]);
    }

    [Fact]
    public void A2_PurchaseFunnelReportsViewBuyAndPayment()
    {
        m_report.POP_PLACE = DataReportManager.EN_ITEMSOURCE.ITEM_WEALTHACTIVITY;
        m_report.DataEyeForView(BuyManager.EN_KindType.e_VIPPre, -1);
        Assert.Equal("展示", LastEvent("buyexchange")["data3"]);
        // Single fails if showing the purchase sends the charge request twice, as well as if it
        // sends none.
        Assert.Single(AnalyticsRecorder.Calls, c => c.Key == "TDGAVirtualCurrency.OnChargeRequest");
        m_report.DataEyeForBuy(BuyManager.EN_KindType.e_VIPPre, -1);
        Assert.Equal("成功", LastEvent("buyexchange")["data3"]);
        Assert.Equal(30.0, (double)Last("DRItem.buy")[3]);
        Assert.Equal(DataReportManager.EN_ITEMSOURCE.ITEM_SHOP, m_report.POP_PLACE);
        m_report.PosForBuy(BuyManager.EN_KindType.e_VIPPre, "pos7");
        Assert.Equal("pos7", LastEvent("buy")["data2"]);
        Assert.Equal("城市突围", LastEvent("buy")["data3"]);
        m_report.PaySdk("007", "30", "succeed", "0", "sms");
        // PaySdk forwards its five strings unchanged, and the amount "30" also reaches
        // DCVirtualCurrency.paymentSuccess as the double 30.
        Assert.Equal(new object[] { "007", "30", "succeed", "0", "sms" }, Last("ZennebexDataAnalyse.pay"));
        Assert.Equal(30.0, (double)Last("DCVirtualCurrency.paymentSuccess")[2]);
    }

    [Fact]
    public void A3_LevelAndGuideEventsCarryTheStage()
    {
        GlobalLevelData.Instance.SetModeType(EN_MODETYPE.E_Adventure);
        GlobalLevelData.Instance.levelNum = 3;
        // The finally block puts levelNum back to 1 even when an assertion fails, since the ledger
        // test expects stage 1 in its gain event.
        try
        {
            m_report.levelRecord("3", (int)DataReportManager.EN_LEVELFAIL.ENTER);
            Assert.Equal(new object[] { "3" }, Last("TDGAMission.OnBegin"));
            m_report.levelRecord("3", (int)DataReportManager.EN_LEVELFAIL.SUCESS);
            Assert.Equal(new object[] { "3" }, Last("TDGAMission.OnCompleted"));
            m_report.Loading(DataReportManager.EN_LOADINGTYPE.EnterScene);
            Assert.Equal("关卡编号_3", LastEvent("loading")["data2"]);
            // The statistics are cleared first, so the prop count Levelcrop reports is only the
            // one SetPropNum adds, giving "1".
            GameStatistics.ResetData();
            GameStatistics.SetPropNum();
            m_report.Levelcrop();
            Assert.Equal("1", LastEvent("levelcrop")["data2"]);
            GameStatistics.SetForGunNum();
            m_report.Gunchange();
            Assert.Equal("1", LastEvent("gunchange")["data2"]);
            m_report.Cropuse("医疗包");
            Assert.Equal("关卡编号_3", LastEvent("cropuse")["data3"]);
            m_report.LevelDetail("3", 4);
            Assert.Equal("4", LastEvent("leveldetail")["data2"]);
            m_report.ReportEnter(DataReportManager.EN_ITEMSOURCE.ITEM_SHOP);
            m_report.CostHonorBuy("勋章");
            Assert.Equal("勋章", LastEvent("荣誉商店")["data2"]);
            m_report.SevenDay(2, 1);
            Assert.Equal(new[] { "第2天", "主页面弹出领取" }, LastEvent("loginreward").Values.ToArray());
            // Guide step 1 falls in the first type-1 row's range of DotRecord.
            m_report.DotPointRecord(1);
            Assert.Equal("1001", LastEvent("guide")["data1"]);
        }
        finally { GlobalLevelData.Instance.levelNum = 1; }
    }
}

// Stand-in for the Zennebex analytics SDK (ZennebexDataAnalyse) used by the game's scripts; calls are kept in AnalyticsRecorder.

public static class ZennebexDataAnalyse
{
    public static void pay(string id, string price, string result, string returnCode, string payMethod)
    {
        AnalyticsRecorder.Record("ZennebexDataAnalyse.pay", id, price, result, returnCode, payMethod);
    }
}

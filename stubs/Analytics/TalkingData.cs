// Stand-in for the TalkingData game analytics SDK (TalkingDataAgent, TDGAItem, TDGAMission, TDGAVirtualCurrency) used by the game's scripts; calls are kept in AnalyticsRecorder.

public class TalkingDataAgent
{
    private static TalkingDataAgent m_instance;

    public static TalkingDataAgent getInstance()
    {
        if (m_instance == null)
            m_instance = new TalkingDataAgent();
        AnalyticsRecorder.Record("TalkingDataAgent.getInstance");
        return m_instance;
    }
}

public static class TDGAItem
{
    public static void OnPurchase(string item, int itemNumber, double priceInVirtualCurrency)
    {
        AnalyticsRecorder.Record("TDGAItem.OnPurchase", item, itemNumber, priceInVirtualCurrency);
    }

    public static void OnUse(string item, int itemNumber)
    {
        AnalyticsRecorder.Record("TDGAItem.OnUse", item, itemNumber);
    }
}

public static class TDGAMission
{
    public static void OnBegin(string missionId)
    {
        AnalyticsRecorder.Record("TDGAMission.OnBegin", missionId);
    }

    public static void OnCompleted(string missionId)
    {
        AnalyticsRecorder.Record("TDGAMission.OnCompleted", missionId);
    }

    public static void OnFailed(string missionId, string failedCause)
    {
        AnalyticsRecorder.Record("TDGAMission.OnFailed", missionId, failedCause);
    }
}

public static class TDGAVirtualCurrency
{
    public static void OnChargeRequest(string orderId, string iapId, double currencyAmount, string currencyType, double virtualCurrencyAmount, string paymentType)
    {
        AnalyticsRecorder.Record("TDGAVirtualCurrency.OnChargeRequest", orderId, iapId, currencyAmount, currencyType, virtualCurrencyAmount, paymentType);
    }

    public static void OnChargeSuccess(string orderId)
    {
        AnalyticsRecorder.Record("TDGAVirtualCurrency.OnChargeSuccess", orderId);
    }

    public static void OnReward(double virtualCurrencyAmount, string reason)
    {
        AnalyticsRecorder.Record("TDGAVirtualCurrency.OnReward", virtualCurrencyAmount, reason);
    }
}

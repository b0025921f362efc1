// Stand-in for the DataEye analytics SDK (DCAgent, DCItem, DCVirtualCurrency, DRAccount, DRCoin, DRItem, DREvent) used by the game's scripts; calls are kept in AnalyticsRecorder.
using System.Collections.Generic;

public class DCAgent
{
    private static DCAgent m_instance;

    public static DCAgent getInstance()
    {
        if (m_instance == null)
            m_instance = new DCAgent();
        AnalyticsRecorder.Record("DCAgent.getInstance");
        return m_instance;
    }

    public static void setDebugMode(bool mode)
    {
        AnalyticsRecorder.Record("DCAgent.setDebugMode", mode);
    }

    public void initWithAppIdAndChannelId(string appId, string channelId)
    {
        AnalyticsRecorder.Record("DCAgent.initWithAppIdAndChannelId", appId, channelId);
    }
}

public static class DCItem
{
    public static void consume(string itemId, string itemType, int itemCount, string reason)
    {
        AnalyticsRecorder.Record("DCItem.consume", itemId, itemType, itemCount, reason);
    }
}

public static class DCVirtualCurrency
{
    public static void paymentSuccess(string orderId, string iapId, double currencyAmount, string currencyType, string paymentType)
    {
        AnalyticsRecorder.Record("DCVirtualCurrency.paymentSuccess", orderId, iapId, currencyAmount, currencyType, paymentType);
    }
}

public static class DRAccount
{
    public static void setGameServer(string gameServer)
    {
        AnalyticsRecorder.Record("DRAccount.setGameServer", gameServer);
    }
}

public static class DRCoin
{
    public static void setCoinNum(long total, string coinType)
    {
        AnalyticsRecorder.Record("DRCoin.setCoinNum", total, coinType);
    }

    public static void lost(string reason, string coinType, long lost, long left)
    {
        AnalyticsRecorder.Record("DRCoin.lost", reason, coinType, lost, left);
    }

    public static void gain(string reason, string coinType, long gain, long left)
    {
        AnalyticsRecorder.Record("DRCoin.gain", reason, coinType, gain, left);
    }
}

public static class DRItem
{
    public static void get(string itemId, string itemType, int itemCount, string reason)
    {
        AnalyticsRecorder.Record("DRItem.get", itemId, itemType, itemCount, reason);
    }

    public static void buy(string itemId, string itemType, int itemCount, double virtualCurrency, string currencyType, string consumePoint)
    {
        AnalyticsRecorder.Record("DRItem.buy", itemId, itemType, itemCount, virtualCurrency, currencyType, consumePoint);
    }
}

public static class DREvent
{
    public static void onEvent(string eventId, Dictionary<string, string> map)
    {
        AnalyticsRecorder.Record("DREvent.onEvent", eventId, map == null ? null : new Dictionary<string, string>(map));
    }
}

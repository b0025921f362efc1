// Stand-in for the analytics SDKs (DataEye, TalkingData, Zennebex) used by the game's scripts: the shared record of their calls.
using System.Collections.Generic;

/// <summary>
/// Every call into an analytics stand-in appends ("Class.method", its arguments) here, in call
/// order. Dictionary arguments are copied, since callers reuse and clear theirs.
/// </summary>
public static class AnalyticsRecorder
{
    public static List<KeyValuePair<string, object[]>> Calls = new List<KeyValuePair<string, object[]>>();

    public static void Clear()
    {
        Calls.Clear();
    }

    internal static void Record(string method, params object[] args)
    {
        Calls.Add(new KeyValuePair<string, object[]>(method, args));
    }
}

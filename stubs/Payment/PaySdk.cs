// Stand-in for the payment SDK used by the game's scripts: a billing service that is not rebuilt.
// Every payment it is asked for answers unpaid: on the next frame it calls PayResultFail on the
// game's callback object with the pay code, as the native SDK's UnitySendMessage would.
using System;
using UnityEngine;

public static class PaySdk
{
    public static void Pay(string callbackObject, string paycode)
    {
        Action answer = null;
        answer = () =>
        {
            UnityHost.Frame -= answer;
            GameObject receiver = GameObject.Find(callbackObject);
            if (receiver != null) receiver.SendMessage("PayResultFail", paycode);
        };
        UnityHost.Frame += answer;
    }
}

/*
 * Starts a payment for a shop kind and applies the result when the SDK reports back. Pay looks up
 * the kind's buy id and price in the shop table, pauses the game and sends the code to the SDK.
 * BuyCallBack parses the kind and then grants the goods from the shop row. It also marks the kind
 * bought, adds the price to the saved spend, raises a pay counter and sends a success event. Any
 * status other than "1" sends a failure event and changes nothing.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>
/// Talks to the payment SDK. A pay code is "kindId|buyId|price|orderId"; the SDK answers through
/// BuyCallBackManager, which adds the status: 1 paid, 2 failed.
/// </summary>
public class SdkManager
{
    //接收SDK回调的对象
    public const string CALLBACK_OBJECT = "BuyCallBackManager";

    private static SdkManager m_instance;

    public static SdkManager GetInstance()
    {
        if (m_instance == null)
        {
            m_instance = new SdkManager();
        }
        return m_instance;
    }

    //购买
    public void Pay(BuyManager.EN_KindType _kind)
    {
        string id = ((int)_kind).ToString();
        CSVReader shop = ConfigManager.GetCsvData("shop");
        PauseGameManager.Instance().PauseGame();
        // The current time in ticks becomes the order id field.
        PaySdk.Pay(CALLBACK_OBJECT, id + "|" + shop.getById(id, "buy_id") + "|" + shop.getById(id, "goodPrice") + "|" + System.DateTime.Now.Ticks);
    }

    public void BuyCallBack(string _kindId, string _buyId, string _price, string _orderId, string _status)
    {
        BuyManager.EN_KindType kind = (BuyManager.EN_KindType)int.Parse(_kindId);
        if (_status != "1")
        {
            vp_GlobalEvent<BuyManager.EN_KindType, EN_PAYSTATE>.Send(EventName.SDKPAYHANDLE, kind, EN_PAYSTATE.PAYSTATE_FAIL);
            return;
        }
        //财富活动期间的充值, counted before the goods change the diamonds the panel shows
        if (BuyCallBackManager.m_isOpenMoneyActivity)
        {
            // The price is parsed as a float and truncated, so "6.5" adds 6.
            MoneyActivityChange.m_rmb += (int)float.Parse(_price);
            MoneyActivitySave.SaveAll();
        }
        foreach (GameDefine.ObjectInfo info in RewardManager.GetReward(ConfigManager.GetCsvData("shop").getById(_kindId, "goods")))
        {
            AddObjectManager.Instance.AddObjectByObjectInfo(info, (int)DataReportManager.instance.POP_PLACE);
        }
        BuyManager.GetInstance().SetBought(kind);
        SaveManager.Instance.SaveCostMoney(SaveManager.Instance.LoadCostMoney() + float.Parse(_price));
        // This counter lives in ObscuredPrefs, apart from the plain PlayerPrefs keys.
        ObscuredPrefs.SetInt("newpay_paycount", ObscuredPrefs.GetInt("newpay_paycount", 0) + 1);
        vp_GlobalEvent<BuyManager.EN_KindType, EN_PAYSTATE>.Send(EventName.SDKPAYHANDLE, kind, EN_PAYSTATE.PAYSTATE_SUCCEED);
    }

    //退出游戏
    public void Exit()
    {
        Application.Quit();
    }
}

/// <summary>
/// Gift offers: each is a set of goods sold once; the first one not bought yet is offered.
/// </summary>
public class PopGiftManager
{
    //超人礼包
    public static BuyManager.EN_KindType[] Superman = { BuyManager.EN_KindType.e_szBUFF, BuyManager.EN_KindType.e_szCure, BuyManager.EN_KindType.e_szRPG, BuyManager.EN_KindType.e_szGrenda };
    //神秘礼包
    public static BuyManager.EN_KindType[] Mysterious = { BuyManager.EN_KindType.e_CheapGift, BuyManager.EN_KindType.e_CheapReborn };

    //还有没买的礼包
    public static bool Combination(BuyManager.EN_KindType[] _gift)
    {
        foreach (BuyManager.EN_KindType kind in _gift)
        {
            if (!BuyManager.GetInstance().IsBought(kind))
            {
                return true;
            }
        }
        return false;
    }

    //弹出礼包并发起购买, returns the kind offered
    public static BuyManager.EN_KindType PopMultipleGift(BuyManager.EN_KindType[] _gift, DataReportManager.EN_ITEMSOURCE _source)
    {
        foreach (BuyManager.EN_KindType kind in _gift)
        {
            if (!BuyManager.GetInstance().IsBought(kind))
            {
                DataReportManager.instance.POP_PLACE = _source;
                SdkManager.GetInstance().Pay(kind);
                return kind;
            }
        }
        return _gift[_gift.Length - 1];
    }
}

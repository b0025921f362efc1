/// <summary>
/// Grants rewards: gold, diamonds, items and honor.
/// </summary>
public class AddObjectManager
{
    //获得物品的途径
    public enum EN_AddObject
    {
        AO_SIGN,
    }

    /// <summary>
    /// Stays null until Instance is first read.
    /// </summary>
    private static AddObjectManager m_instance;

    public static AddObjectManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new AddObjectManager();
            }
            return m_instance;
        }
    }

    /// <summary>
    /// Dispatches on the reward's type; _reason is not read here. A type outside the four cases
    /// below grants nothing.
    /// </summary>
    public void AddObjectByObjectInfo(GameDefine.ObjectInfo _info, int _reason)
    {
        switch (_info.objectType)
        {
            case GameDefine.EN_ObjectType.ObjectGold:
                // Gold is added through the GoldMoney property, while diamonds go through
                // DiamondsChange.
                PlayerDataManager.GetInstance().GoldMoney += _info.objectNum;
                break;
            case GameDefine.EN_ObjectType.ObjectDiamond:
                PlayerDataManager.GetInstance().DiamondsChange(_info.objectNum);
                break;
            case GameDefine.EN_ObjectType.ObjectItem:
                // Reads the current count, then writes the sum. For example, holding 3 of the item
                // with a reward of 2 gives SetItemNum(id, 5).
                ItemManager.instance.SetItemNum(_info.objectId, ItemManager.instance.getItemNumById(_info.objectId) + _info.objectNum);
                break;
            case GameDefine.EN_ObjectType.ObjectHonor:
                // Honor hands objectNum to SetHonor as it is, without reading the current honor
                // here.
                CurrencyManager.Instance.SetHonor(_info.objectNum);
                break;
        }
    }
}

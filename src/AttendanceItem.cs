using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One day of the month's check-in grid: its reward, and whether it is claimed.
/// </summary>
public class AttendanceItem : MonoBehaviour
{
    public int m_itemId;
    public int m_itemType;
    public int m_itemNum;
    public int m_vipLevel;

    public void CreateItemStatus(int _id, int _type, int _num, int _vip)
    {
        m_itemId = _id;
        m_itemType = _type;
        m_itemNum = _num;
        m_vipLevel = _vip;
        transform.Find("icon").GetComponent<Image>().sprite = IconManager.Instance.GetSpriteOfItemByItemId(_id);
        transform.Find("num").GetComponent<Text>().text = "x" + _num;
        transform.Find("vip").gameObject.SetActive(_vip == 1);
        transform.Find("finish").gameObject.SetActive(int.Parse(name.Substring(name.IndexOf('_') + 1)) <= SaveManager.Instance.GetAttendanceMonthDay());
    }

    //已签到
    public void finishStatus()
    {
        transform.Find("finish").gameObject.SetActive(true);
    }
}

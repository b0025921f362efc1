using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One day of the month's check-in grid: its reward, and whether it is claimed.
/// </summary>
public class AttendanceItem : MonoBehaviour
{
    public void CreateItemStatus(int _id, int _type, int _num, int _vip)
    {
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

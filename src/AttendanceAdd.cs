/*
 * Shows the month's check-in day count from SaveManager and marks which cumulative rewards that
 * count has reached.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The month's running check-in count beside the grid.
/// </summary>
public class AttendanceAdd : MonoBehaviour
{
    public void SetAttendanceAddDay()
    {
        transform.Find("dayText").GetComponent<Text>().text = SaveManager.Instance.GetAttendanceMonthDay().ToString();
    }

    //累计签到奖励的显示
    public void refreshAllAwardStatus()
    {
        int days = SaveManager.Instance.GetAttendanceMonthDay();
        foreach (Transform award in transform.Find("awards"))
        {
            // Each child of "awards" is named by the day count it needs. For example, child "7"
            // with days at 9 shows its "got" mark. A child name that is not an integer makes
            // int.Parse throw.
            award.Find("got").gameObject.SetActive(days >= int.Parse(award.name));
        }
    }
}

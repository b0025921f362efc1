using UnityEngine;

/// <summary>
/// Saves the money activity's state.
/// </summary>
public class MoneyActivitySave
{
    public static void SaveAll()
    {
        PlayerPrefs.SetInt("MoneyActivity_isOpen", MoneyActivityChange.m_isOpenMoney);
        PlayerPrefs.SetInt("MoneyActivity_rmb", MoneyActivityChange.m_rmb);
        PlayerPrefs.SetInt("MoneyActivity_wealthIndex", WealthChange.m_wealthIndex);
        PlayerPrefs.SetString("MoneyActivity_getDiamonds", string.Join(",", WealthChange.m_getDiamonds));
    }
}

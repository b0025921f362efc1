/*
 * Writes the money activity's open flag, recharge amount, wealth index and m_getDiamonds array to
 * PlayerPrefs, and reads them back. SaveAll and LoadAll use the same four keys. The array is
 * stored as comma-joined text.
 */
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

    //启动时读回
    public static void LoadAll()
    {
        MoneyActivityChange.m_isOpenMoney = PlayerPrefs.GetInt("MoneyActivity_isOpen", 0);
        MoneyActivityChange.m_rmb = PlayerPrefs.GetInt("MoneyActivity_rmb", 0);
        WealthChange.m_wealthIndex = PlayerPrefs.GetInt("MoneyActivity_wealthIndex", 0);
        string getDiamonds = PlayerPrefs.GetString("MoneyActivity_getDiamonds", string.Empty);
        // With nothing saved the array keeps its current value. Otherwise each item is parsed, so
        // "3,5" becomes {3, 5}.
        if (getDiamonds != string.Empty)
        {
            WealthChange.m_getDiamonds = System.Array.ConvertAll(getDiamonds.Split(','), int.Parse);
        }
    }
}

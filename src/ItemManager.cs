using UnityEngine;

/// <summary>
/// The player's item counts, saved through PlayerPrefs.
/// </summary>
public class ItemManager
{
    public static ItemManager instance = new ItemManager();

    public int getItemNumById(int _id)
    {
        return PlayerPrefs.GetInt("Item_" + _id, 0);
    }

    public void SetItemNum(int _id, int _num)
    {
        PlayerPrefs.SetInt("Item_" + _id, _num);
    }
}

/*
 * Turns a reward string into ObjectInfo records, one for each entry that has at least three
 * fields.
 */
using System.Collections.Generic;

/// <summary>
/// Reads reward strings: "objectId|objectType|objectNum" entries joined by ';'.
/// </summary>
public class RewardManager
{
    public static GameDefine.ObjectInfo[] GetReward(string _reward)
    {
        List<GameDefine.ObjectInfo> list = new List<GameDefine.ObjectInfo>();
        foreach (string entry in _reward.Split(';'))
        {
            string[] fields = entry.Split('|');
            // Entries with fewer than three fields are skipped, such as the empty one after a
            // trailing ';'. Extra fields are ignored, so "101|2|5;" yields one record.
            if (fields.Length < 3)
            {
                continue;
            }
            GameDefine.ObjectInfo info = new GameDefine.ObjectInfo();
            // int.Parse throws on a non-numeric field, so one bad number fails the whole string.
            info.objectId = int.Parse(fields[0]);
            info.objectType = (GameDefine.EN_ObjectType)int.Parse(fields[1]);
            info.objectNum = int.Parse(fields[2]);
            list.Add(info);
        }
        return list.ToArray();
    }
}

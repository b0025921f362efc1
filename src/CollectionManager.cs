/*
 * Singleton holding the latest collection-event info and keeping the saved collect-item state in
 * step with the server. NewActJudge compares a server reply with the saved activity and item ids,
 * zeroes counts and per-level exchange flags when either changes, then saves the drop-id range.
 * InDropIDRange checks an id against that saved range.
 */
using UnityEngine;
using System.Collections.Generic;
using bj;

public class CollectionManager
{
    private static CollectionManager m_instance;

    private CollectActiveInfo m_collectActivityInfo;

    public CollectionManager()
    {

    }

    private static readonly object lockHelper = new object();
    /// <summary>
    /// Double-checked lock: the outer null test skips locking once the instance exists, and the
    /// inner test stops two threads from both constructing it.
    /// </summary>
    public static CollectionManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                lock (lockHelper)
                {
                    if (m_instance == null)
                        m_instance = new CollectionManager();
                }
            }
            return m_instance;
        }
    }

    public CollectActiveInfo CollectActivityInfo
    {
        get
        {
            return m_collectActivityInfo;
        }
        set
        {
            m_collectActivityInfo = value;
        }
    }

    public void NewActJudge(CSGetActiveInfoRes res)
    {
        // A new activity id resets the held collect items and clears the exchanged flags for
        // levels 1 to 5, the flags CollectionItem sets.
        if (SaveManager.Instance.GetCollectActID() != res.newest_active_id)//如果为新活动
        {
            SaveManager.Instance.SaveCollectActID(res.newest_active_id);
            SetCollectDropItemZero(res.collect_info.collect_goods_id);

            for (int i = 1; i <= 5; i++)
            {
                PlayerPrefs.SetInt("CollectReward" + i, 0);
            }
        }

        // SetCollectDropItemZero saves the new goods id, so this check is false right after a
        // new-activity reset and fires only when the activity stays but its item changes.
        if (SaveManager.Instance.GetCollectDropID() != res.collect_info.collect_goods_id)//如果活动道具ID发生变化
        {
            SetCollectDropItemZero(res.collect_info.collect_goods_id);
        }

        DropIDRangeJudge(res.collect_info.all_goods_id);
    }

    public void SetCollectDropItemZero(int _id)
    {
        // The old item's count is zeroed before the saved drop id is replaced.
        ItemManager.instance.SetItemNum(SaveManager.Instance.GetCollectDropID(), 0);
        SaveManager.Instance.SaveCollectDropID(_id);

        List<int> _dropIDRangeList = SaveManager.Instance.GetCollectDropIDRangeList();

        // With no saved range the new drop item is zeroed; otherwise each id in the saved range is
        // zeroed, and the new drop id is reset only if it appears there.
        if (_dropIDRangeList.Count == 0)//没宝箱ID
        {
            ItemManager.instance.SetItemNum(SaveManager.Instance.GetCollectDropID(), 0);
        }
        else
        {
            foreach (var id in _dropIDRangeList)
            {
                ItemManager.instance.SetItemNum(id, 0);
            }
        }
    }

    public void DropIDRangeJudge(List<int> _range)
    {
        // Builds a comma-terminated string, so ids 7 and 9 give "7,9,", and saves it only when it
        // differs from the stored one.
        string _dropIDRange = string.Empty;

        foreach (var id in _range)
        {
            _dropIDRange += id + ",";
        }

        if (SaveManager.Instance.GetCollectDropIDRange() != _dropIDRange)
        {
            SaveManager.Instance.SaveCollectDropIDRange(_dropIDRange);
        }
    }

    /// <summary>
    /// Linear scan of the saved range; returns false when the range is empty or holds no match.
    /// </summary>
    public bool InDropIDRange(int _dropID)
    {
        List<int> _dropIDRangeList = SaveManager.Instance.GetCollectDropIDRangeList();
        if (_dropIDRangeList.Count == 0)//没数据
        {
            return false;
        }
        else//有数据
        {
            foreach (var id in _dropIDRangeList)
            {
                if (_dropID == id)
                {
                    return true;
                }
            }
        }

        return false;
    }
}

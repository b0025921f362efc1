/*
 * Holds shared notice and ranking data in a lazily created singleton. AddNoticeData replaces the
 * notice list from a server JSON reply and sorts it, and NoticeBoardList collects board transforms
 * registered by NoticeBoard. RefreshInfiniteRank builds a twenty-entry ranking of generated names
 * and random scores.
 */
using SimpleJSON;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// FILE:NoticeBoardData.cs(单例)
/// 公告板数据处理
/// </summary>

public class NoticeBoardData
{
    private static NoticeBoardData m_instance;

    private static readonly object lockHelper = new object();

    /// <summary>
    /// 通知数据类（需添加1，文本，2，图片，3，文图，以及决定顺序的参数）
    /// </summary>
    public class NoticeData
    {
        public int model;          //显示类型
        public string pic;		   //文件名

        public int order;          //序列号
        public string content;	   //文本内容
    }

    public List<NoticeData> NoticeList = new List<NoticeData>();       //是当前通知列表

    public List<Transform> NoticeBoardList = new List<Transform>();    //通知板列表

    public List <RankData> InfiniteRankData = new List<RankData>();   //无线版排行版数据

    /// <summary>
    /// 通知数据类单例模式
    /// </summary>
    public static NoticeBoardData Instance
    {
        get
        {
            if (m_instance == null)
            {
                lock (lockHelper)
                {
                    if (m_instance == null)
                        m_instance = new NoticeBoardData();
                }
            }
            return m_instance;
        }
    }

    #region Function

    /// <summary>
    /// 添加通知数据，将服务器返回的通知存入通知列表中
    /// </summary>
    public void AddNoticeData(JSONNode Node)
    {
        // Each call replaces all previous notices rather than appending to them.
        NoticeList.Clear();
        for (int i = 0; i < Node["data"].Count; i++)
        {
            NoticeData _data = new NoticeData();
            _data.model = Node["data"][i]["model"].AsInt;
            _data.pic = Node["data"][i]["model_picture"];
            _data.order = Node["data"][i]["order"].AsInt;
            _data.content = Node["data"][i]["contant"];
            NoticeList.Add(_data);
        }

        //排序
        NoticeList.Sort((left, right) => left.order.CompareTo(right.order));
    }

    public void RefreshInfiniteRank()
    {
        InfiniteRankData.Clear();
        InfiniteRankData = new List<RankData>();
        List<int> _indexList = RandomIndex();
        for (int i = 0; i< 20; i++)
        {
            RankData rankData = new RankData();
            rankData.m_netRank = 0;
            rankData.m_nikeName = RankManager.Instance.ComposeName().ToString();
            // Scores come from RandomIndex, so all twenty are distinct and lie between 40 and 99.
            rankData.m_netScore = _indexList[i];
            InfiniteRankData.Add(rankData);
        }

        //按照分数排序
        InfiniteRankData.Sort((left, right) => right.m_netScore.CompareTo(left.m_netScore));

        for (int i= 0; i< InfiniteRankData.Count; i++)
        {
            InfiniteRankData[i].m_netRank = i + 1;
        }
    }

    /// <summary>
    /// Fills an array with 0 to 99 and applies 100 random pair swaps, where a swap may pick the
    /// same slot twice. It then takes, in shuffled order, the first 20 entries that are 40 or more.
    /// </summary>
    List<int> RandomIndex()
    {
        List<int> _indexList = new List<int>();
        int[] _ranIndex = new int[100];
        int _swap;
        int _pickedCount = 0;
        for (int i = 0; i < _ranIndex.Length; i++)
        {
            _ranIndex[i] = i;
        }
        for (int i = 0; i < 100; i++)
        {
            int p1 = UnityEngine.Random.Range(0, 100);
            int p2 = UnityEngine.Random.Range(0, 100);
            _swap = _ranIndex[p1];
            _ranIndex[p1] = _ranIndex[p2];
            _ranIndex[p2] = _swap;
        }
        // Sixty of the hundred values are 40 or above, so the loop always collects exactly 20.
        for (int i = 0; i < _ranIndex.Length; i++)
        {
            if (_pickedCount >= 20)
            {
                break;
            }
            if (_ranIndex[i] >= 40)
            {
                _indexList.Add(_ranIndex[i]);
                _pickedCount++;
            }
        }


        return _indexList;
    }
    #endregion
}

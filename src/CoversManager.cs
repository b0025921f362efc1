using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The covers of a battle for each side, in order. A cover's standing points are its children (or
/// its centre when it has none); a fighter reserves one by its id and releases it when it leaves.
/// </summary>
public class CoversManager : MonoBehaviour
{
    //掩体上的一个站位点, id is the fighter holding it or -1
    public class CoverPoint
    {
        public Vector3 pos;
        public int id = -1;
    }

    //一个掩体
    public class CoverPointEntry
    {
        public Transform targetTransform;
        public CoverPoint centerPoint = new CoverPoint();
        public List<CoverPoint> subPoints = new List<CoverPoint>();

        //掩体所在的位置
        public Vector3 targetPosition
        {
            get { return targetTransform.position; }
        }

        //到这个掩体要停下
        public bool ShouldStop = true;

        //掩体上名为_name的站位点, or its centre when it has none
        public Vector3 GetPos(string _name)
        {
            Transform point = targetTransform.Find(_name);
            return point != null ? point.position : centerPoint.pos;
        }
    }

    public static CoversManager Instance;

    //玩家方和敌方的掩体
    public Transform[] m_selfCovers;
    public Transform[] m_enemyCovers;

    private List<CoverPointEntry> m_selfList;
    private List<CoverPointEntry> m_enemyList;

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    private List<CoverPointEntry> GetList(EnemyModel.E_PVP_TEAM _team)
    {
        if (m_selfList == null)
        {
            AddSceneCovers();
        }
        return _team == EnemyModel.E_PVP_TEAM.Enemy ? m_enemyList : m_selfList;
    }

    private List<CoverPointEntry> CreateEntries(Transform[] _covers)
    {
        List<CoverPointEntry> list = new List<CoverPointEntry>();
        for (int i = 0; _covers != null && i < _covers.Length; i++)
        {
            CoverPointEntry entry = new CoverPointEntry();
            entry.targetTransform = _covers[i];
            entry.centerPoint.pos = _covers[i].position;
            foreach (Transform child in _covers[i])
            {
                entry.subPoints.Add(new CoverPoint { pos = child.position });
            }
            if (entry.subPoints.Count == 0)
            {
                entry.subPoints.Add(new CoverPoint { pos = entry.centerPoint.pos });
            }
            list.Add(entry);
        }
        return list;
    }

    public int GetCoverCount(EnemyModel.E_PVP_TEAM _team)
    {
        return GetList(_team).Count;
    }

    //玩家方掩体的个数
    public int GetPosListCount()
    {
        return GetCoverCount(EnemyModel.E_PVP_TEAM.Player);
    }

    public CoverPointEntry getItemByIndex(int _index)
    {
        return GetSelfCover(_index);
    }

    public List<CoverPointEntry> GetEnemyCoverList()
    {
        return GetList(EnemyModel.E_PVP_TEAM.Enemy);
    }

    //玩家的运动方向和所在掩体
    public int RunDir = 1;
    public int curIndex;

    //新一段关卡: the covers now set in the scene are taken anew
    public void AddSceneCovers()
    {
        m_selfList = CreateEntries(m_selfCovers);
        m_enemyList = CreateEntries(m_enemyCovers);
    }

    //玩家的下一个掩体: the one _dir before _index, kept inside the list; curIndex becomes its index
    public CoverPointEntry getNextItem(int _dir, int _index)
    {
        List<CoverPointEntry> list = GetList(EnemyModel.E_PVP_TEAM.Player);
        curIndex = Mathf.Clamp(_index - _dir, 0, list.Count - 1);
        return list[curIndex];
    }

    public CoverPointEntry GetSelfCover(int _index)
    {
        return GetList(EnemyModel.E_PVP_TEAM.Player)[_index];
    }

    public CoverPointEntry GetEnemyCover(int _index)
    {
        return GetList(EnemyModel.E_PVP_TEAM.Enemy)[_index];
    }

    public Vector3 GetCoverCenterPointByIndex(int _index, EnemyModel.E_PVP_TEAM _team)
    {
        return GetList(_team)[_index].centerPoint.pos;
    }

    //随机一个没人占的掩体, or any when all are taken
    public int GetRandomEmptyCoverIndex(EnemyModel.E_PVP_TEAM _team)
    {
        List<CoverPointEntry> list = GetList(_team);
        List<int> empty = new List<int>();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].subPoints.TrueForAll(p => p.id == -1))
            {
                empty.Add(i);
            }
        }
        if (empty.Count == 0)
        {
            return Random.Range(0, list.Count);
        }
        return Utility.RandomObject<int>(empty);
    }

    //占一个站位点: the one the id holds, else the first free one, else the centre
    public Vector3 UseCoverSubPos(int _index, EnemyModel.E_PVP_TEAM _team, int _id)
    {
        CoverPointEntry entry = GetList(_team)[_index];
        CoverPoint point = entry.subPoints.Find(p => p.id == _id);
        if (point == null)
        {
            point = entry.subPoints.Find(p => p.id == -1);
        }
        if (point == null)
        {
            return entry.centerPoint.pos;
        }
        point.id = _id;
        return point.pos;
    }

    //释放该id在这个掩体上占的站位点
    public void ReleaseCoverSubPos(int _index, EnemyModel.E_PVP_TEAM _team, int _id)
    {
        List<CoverPointEntry> list = GetList(_team);
        if (_index < 0 || _index >= list.Count)
        {
            return;
        }
        foreach (CoverPoint point in list[_index].subPoints)
        {
            if (point.id == _id)
            {
                point.id = -1;
            }
        }
    }

    //敌方掩体在中心前面伸出的距离: half its depth
    public float GetCurrentDis(int _index)
    {
        return GetList(EnemyModel.E_PVP_TEAM.Enemy)[_index].targetTransform.localScale.z / 2;
    }
}

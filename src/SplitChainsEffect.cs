/*
 * Spawns one chain effect from this object to each reachable enemy listed in a SkillInfo. A
 * MSG_CREAFESKILLEFFECT target message supplies the SkillInfo. ShowEffect resolves each target to
 * its EnemyModel and keeps only those whose first body point CheckBarriers finds clear from here.
 * For each kept target it loads the prefab named in the SkillInfo and sends it
 * MSG_SINGLELIGHTCHAIN. The object destroys itself at once if the SkillInfo is null, and otherwise
 * one second after the skill duration.
 */
using UnityEngine;

public class SplitChainsEffect : MonoBehaviour
{
    private SkillInfo m_skillInfo;

    private Transform m_transform;

    void Awake()
    {
        m_transform = transform;
        RegisterAllMessage();
    }

    private void RegisterAllMessage()
    {
        vp_TargetEvent<GameDefine.MessageType, System.Object>.Register(this.gameObject, "TargetMessageType", EventMessageHandle);
    }

    #region UnRegisterMessage
    void OnDestroy()
    {
        UnRegisterAllMessage();
    }

    void UnRegisterAllMessage()
    {
        vp_TargetEvent<GameDefine.MessageType, System.Object>.Unregister(this.gameObject, "TargetMessageType", EventMessageHandle);
    }
    #endregion

    void Start()
    {
        if (!Init())
            Debugger.LogWarning("Init failed !");
    }

    bool Init()
    {
        return true;
    }

    void EventMessageHandle(GameDefine.MessageType _msgType, System.Object _arg)
    {
        switch (_msgType)
        {
            case GameDefine.MessageType.MSG_CREAFESKILLEFFECT:
                m_skillInfo = (SkillInfo)_arg;
                if (m_skillInfo == null)
                {
                    Debug.Log("m_skillInfo is null");
                    // A null SkillInfo ends the object immediately, because ShowEffect
                    // dereferences it.
                    RemoveSelf();
                    break;
                }
                ShowEffect();
                break;
            default:
                break;
        }
    }

    private void ShowEffect()
    {
        // Null list entries, and targets with no damage root, are skipped. Each target collider is
        // mapped to its damage root before looking up EnemyModel.
        for (int i = 0; i < m_skillInfo.m_TargetTraList.Count; i++)
        {
            if (m_skillInfo.m_TargetTraList[i] != null)
            {
                GameObject _obj = ColliderCache.Instance.GetRootDamages(m_skillInfo.m_TargetTraList[i].gameObject);
                EnemyModel _enemyModel = _obj == null ? null : _obj.GetComponent<EnemyModel>();

                if (_enemyModel != null && CheckBarriers(m_transform.position, _enemyModel.BodyPoint[0].transform.position))
                {
                    CreateEffect(m_skillInfo, _enemyModel.transform);
                }
            }
        }
        // Example: an m_skill_duration of 2 destroys this object 3 seconds after the chains are
        // spawned.
        TimerUtil.In(m_skillInfo.m_skill_duration + 1, RemoveSelf);
    }

    void Update()
    {

    }

    /// <summary>
    /// Returns the spawned effect, or null when the prefab cannot be loaded from Resources/effect
    /// or cannot be instantiated. An empty prefab name is only logged, and the load is still
    /// attempted.
    /// </summary>
    public GameObject CreateEffect(SkillInfo _efinfo , Transform _target)
    {
        if (_efinfo.mres_prefab_name.Equals(string.Empty))
            Debug.Log("prefab name is null !");
        GameObject _ef_res = Resources.Load("effect/" + _efinfo.mres_prefab_name) as GameObject;
        if (_ef_res == null)
        {
            Debug.Log("ef_res is null !");
            return null;
        }
        GameObject _ef_Obj = Instantiate(_ef_res);
        if (_ef_Obj == null)
        {
            Debug.Log("ef_Obj is null !");
            return null;
        }
        _ef_Obj.transform.position = m_transform.position;
        // These two fields are written into the SkillInfo just before it is sent. The receiving
        // effect therefore reads this target's body point as the end and this object as the
        // chain's start.
        _efinfo.m_tarPosition = GetBodypoint(_target.gameObject).transform.position;
        _efinfo.m_ReleaseTransform = m_transform;
        vp_TargetEvent<GameDefine.MessageType, System.Object>.Send(_ef_Obj.gameObject, "TargetMessageType", GameDefine.MessageType.MSG_SINGLELIGHTCHAIN, _efinfo, vp_TargetEventOptions.DontRequireReceiver);
        return _ef_Obj;
    }

    /// <summary>
    /// Returns the first body point of the object's EnemyModel, or null if it has none; callers
    /// here pass an object already known to carry one.
    /// </summary>
    GameObject GetBodypoint(GameObject _Obj)
    {
        EnemyModel _enemyModel = _Obj.GetComponent<EnemyModel>();
        if (_enemyModel != null)
        {
            return _enemyModel.BodyPoint[0].gameObject;
        }
        return null;
    }

    /// <summary>
    /// Returns true when the segment from _org to _tar has no blockers. It runs a 0.05-radius
    /// sphere cast on the BulletBlockers mask and ignores hits whose damage root carries an
    /// EnemyModel. Any other hit blocks, including one with no damage root, and no hits at all
    /// means true.
    /// </summary>
    bool CheckBarriers(Vector3 _org, Vector3 _tar)
    {
        Vector3 _direction = (_tar - _org).normalized;
        float _distance = Vector3.Distance(_org, _tar);
        RaycastHit[] _barriers;

        Ray _ray = new Ray(_org, _direction);
        _barriers = Physics.SphereCastAll(_ray, 0.05f, _distance, Layers.Mask.BulletBlockers);

        for (int i = 0; i < _barriers.Length; ++i)
        {
            GameObject _hitGo = ColliderCache.Instance.GetRootDamages(_barriers[i].collider.gameObject);
            if (_hitGo != null)
            {
                EnemyModel _enemy = _hitGo.GetComponent<EnemyModel>();
                if (_enemy != null)
                {
                    continue;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
        return true;
    }

    private void RemoveSelf()
    {
        Destroy(gameObject);
    }
}

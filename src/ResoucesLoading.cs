using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A pool of battle objects by key (their path under Resources): Remove puts one back inactive and
/// Instantiate takes it out again before it makes a new one.
/// </summary>
public class ResoucesLoading
{
    public const string ENEMYGRENADE = "Battle/EnemyGrenade";
    public const string PARACHUTE = "Battle/Parachute";
    public const string SCENESUPPLIES = "Battle/sceneSupplies";
    public const string SKILLBULLET = "Battle/SkillSplitBullet";

    private static ResoucesLoading m_instance;

    public static ResoucesLoading Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new ResoucesLoading();
            }
            return m_instance;
        }
    }

    private Dictionary<string, List<GameObject>> m_pool = new Dictionary<string, List<GameObject>>();
    private Dictionary<GameObject, string> m_keys = new Dictionary<GameObject, string>();

    public GameObject Instantiate(string _key, Vector3 _position, Quaternion _rotation)
    {
        List<GameObject> list;
        if (!m_pool.TryGetValue(_key, out list))
        {
            list = new List<GameObject>();
            m_pool[_key] = list;
        }
        // Objects of an unloaded scene compare equal to null.
        list.RemoveAll(o => o == null);
        GameObject go;
        if (list.Count > 0)
        {
            go = list[0];
            list.RemoveAt(0);
            go.transform.position = _position;
            go.transform.rotation = _rotation;
            go.SetActive(true);
        }
        else
        {
            go = (GameObject)Object.Instantiate(Resources.Load(_key), _position, _rotation);
            m_keys[go] = _key;
        }
        return go;
    }

    //放回池中; an object the pool did not make is destroyed
    public void Remove(Transform _transform)
    {
        GameObject go = _transform.gameObject;
        string key;
        if (!m_keys.TryGetValue(go, out key))
        {
            Object.Destroy(go);
            return;
        }
        go.transform.SetParent(null);
        go.SetActive(false);
        if (!m_pool[key].Contains(go))
        {
            m_pool[key].Add(go);
        }
    }
}

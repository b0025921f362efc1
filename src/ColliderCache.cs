using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Which object takes the damage of a collider's hit: each damageable root adds its colliders.
/// </summary>
public class ColliderCache
{
    private static ColliderCache m_instance = new ColliderCache();

    public static ColliderCache Instance
    {
        get { return m_instance; }
    }

    private Dictionary<GameObject, GameObject> m_roots = new Dictionary<GameObject, GameObject>();

    public void Add(GameObject _collider, GameObject _root)
    {
        m_roots[_collider] = _root;
    }

    //受伤害的根物体, null for a collider no root added
    public GameObject GetRootDamages(GameObject _collider)
    {
        GameObject root;
        if (m_roots.TryGetValue(_collider, out root))
        {
            return root;
        }
        return null;
    }
}

/*
 * Spawns a single weapon supply drop per level event. Awake collects start and terminal positions
 * from children named CreatePoint1, CreatePoint2, and so on. While enabled, it listens for
 * CREATA_DROP_PROPS_REWARD. When the incoming id equals the current level's "enemy_number" from
 * level_drop, it waits the level's "spawn_delay" and then places a sceneSupplies crate at the
 * configured point.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SuppliesManagement : MonoBehaviour 
{
    private List<Vector3> m_strPoint = new List<Vector3>();
    private List<Vector3> m_endPoint = new List<Vector3>();
    private string m_id = "3_1_enemy1";
    private List<string> m_appear;
    void Awake()
    {
        m_appear = new List<string>();
        //出生点
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.Find("CreatePoint" + (i + 1)))
            {
                m_strPoint.Add(transform.Find("CreatePoint" + (i + 1)).transform.position);
                // Each CreatePoint needs a TerminaPoint child. Otherwise Find returns null and
                // this line throws.
                m_endPoint.Add(transform.Find("CreatePoint" + (i + 1) + "/TerminaPoint").transform.position);
            }
        }
    }

	void Start () 
    {

	}

    void OnEnable()
    {
        vp_GlobalEvent<string>.Register(EventName.CREATA_DROP_PROPS_REWARD, Create);
    }

    void OnDisable()
    {
        vp_GlobalEvent<string>.Unregister(EventName.CREATA_DROP_PROPS_REWARD, Create);
    }

    private void Create(string _id)
    {
        // An id that already spawned a drop is ignored, so each id spawns at most once while this
        // component exists.
        if (m_appear.Contains(_id))
        {
            return;
        }
        m_id = level_drop.Instance().getById(GlobalLevelData.Instance.levelNum.ToString(), "enemy_number");
        
        if(m_id == _id)
        {
            // Recorded only on a match, so ids that did not match can be checked again later.
            m_appear.Add(_id);
            float waitTime = level_drop.Instance().getFloat((int)GlobalLevelData.Instance.levelNum, "spawn_delay");

            if (waitTime <= 0.0f)
            {
                // A negative delay is treated as no delay.
                waitTime = 0.0f;
            }
            StartCoroutine(createObj(waitTime));
            
        }
    }

    IEnumerator createObj(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        // The config value is 1-based, e.g. spawn_pos 3 selects the third collected point, at
        // index 2.
        int posID = level_drop.Instance().getInt((int)GlobalLevelData.Instance.levelNum, "spawn_pos") - 1;

        sceneSupplies.SupplyType _type = sceneSupplies.SupplyType.Weaponsbox;
        string number = level_drop.Instance().getById(GlobalLevelData.Instance.levelNum.ToString(), "weapon_id");
        if (posID >= m_strPoint.Count)
        {
            // Any position past the collected points falls back to the first point.
            posID = 0;
        }
        // A weapon id shorter than five characters is replaced by the same default reward string
        // that sceneSupplies holds.
        if (number.Length < 5)
        {
            number = "1106040|7";
        }
        {
            GameObject Box = ResoucesLoading.Instance.Instantiate(ResoucesLoading.SCENESUPPLIES, m_strPoint[posID], Quaternion.identity);
            Box.SetActive(true);

            sceneSupplies _sceneSupplies = Box.GetComponent<sceneSupplies>();
            // Start and terminal come from the same index, so the crate drops along that point's
            // own path.
            _sceneSupplies.init(m_strPoint[posID], m_endPoint[posID], _type, number);
        }
        StopCoroutine("createObj");
    }
}

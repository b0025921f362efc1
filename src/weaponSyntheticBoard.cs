/*
 * Shows a weapon star panel in two modes: _type 1 shows the weapon's current stars and stats,
 * _type 2 shows current stats beside next-star stats in gold. Init finds the ten star images and
 * eight attribute rows once, guarded by m_isInit, and both initStart and OnEnable call it so
 * either may run first. Pressing confirm destroys the whole panel object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class weaponSyntheticBoard : MonoBehaviour {
    private Button                  m_confirmButton;
    private Image                  m_Ico;
    private Image                  m_tag;
    private Text                      m_name;

    private List<Transform>   m_starList;
    private List<Text>             m_attributelist;
    private List<Text>             m_attributeEndlist;
    bool m_isInit = false;
    void Init()
    {
        m_isInit = true;
        m_confirmButton = this.transform.Find("CurUi/Panel/confirmButton").GetComponent<Button>();
        m_Ico = this.transform.Find("CurUi/Panel/Ico").GetComponent<Image>();
        m_tag = this.transform.Find("CurUi/Panel/tag").GetComponent<Image>();
        m_name = this.transform.Find("CurUi/Panel/name").GetComponent<Text>();

        {// start
            m_starList = new List<Transform>();
            // Exactly ten star slots, Image0 to Image9, all hidden at start; initStart then shows
            // a leading run of them.
            for (int i = 0; i < 10; i++)
            {
                Transform t = this.transform.Find("CurUi/Panel/start/Image" + i);
                m_starList.Add(t);
                t.gameObject.SetActive(false);
            }
        }


        {
            m_attributelist = new List<Text>();
            m_attributeEndlist = new List<Text>();
            // Rows are named itme1 to itme8, so list index 0 holds itme1; initStart fills indices
            // 0 to 7 as attack, penetrate, crit, fire rate, magazine, reload, accuracy and recoil.
            for (int i = 1; i < 9; i++)
            {
                Text text = this.transform.Find("CurUi/Panel/attribute/GridLayout/itme" + i + "/attribute").GetComponent<Text>();
                m_attributelist.Add(text);
                text = this.transform.Find("CurUi/Panel/attribute/GridLayout/itme" + i + "/attributeEnd").GetComponent<Text>();
                m_attributeEndlist.Add(text);
            }
        }

    }

    public void initStart(WeaponInif _WeaponInif, int _type)
    {
        if (!m_isInit)
        {
            Init();
        }
        m_name.text = _WeaponInif.m_Name;

        // The wpn_config column of the weapon's row names the icon image, and SetNativeSize then
        // sizes the Image to that sprite.
        string ico = wpnConfig.Instance().getById(_WeaponInif.m_ID.ToString(), "wpn_config");
        m_Ico.sprite = IconManager.Instance.GetSpriteByImgName(ico);
        m_Ico.SetNativeSize();

        for (int i = 0; i < m_starList.Count; i++)
        {
            // Stars shown number m_StarNum + (_type - 1): with 3 stars, _type 1 shows indices 0 to
            // 2 and _type 2 shows 0 to 3; the ten slots cap the count.
            if (i >= _WeaponInif.m_StarNum + (_type - 1))
            {
                m_starList[i].gameObject.SetActive(false);
            }
            else
            {
                // In _type 1 every shown star gets the appear effect; in _type 2 only index
                // m_StarNum, the added star, does, for example index 3 for a 3-star weapon.
                if (_type == 1)
                {
                    GameObject effect = GameObject.Instantiate(Resources.Load("effect/ef_shengxing_xingxingchuxian")) as GameObject;
                    // Passing false keeps the effect's prefab local position, rotation and scale
                    // relative to the star rather than its world placement.
                    effect.transform.SetParent(m_starList[i].transform, false);
                }
                else if(i == _WeaponInif.m_StarNum)
                {
                    GameObject effect = GameObject.Instantiate(Resources.Load("effect/ef_shengxing_xingxingchuxian")) as GameObject;
                    effect.transform.SetParent(m_starList[i].transform, false);
                }
                m_starList[i].gameObject.SetActive(true);
            }
        }

        ST_WEAPON curData = new ST_WEAPON();
        ST_WEAPON maxData = new ST_WEAPON();
        // A _type other than 1 or 2 changes no tag or attribute text.
        if (_type == 1)
        {
            for (int i = 0; i < m_attributeEndlist.Count; i++)
            {
                m_attributeEndlist[i].gameObject.SetActive(false);
            }
            m_tag.sprite = IconManager.Instance.GetSpriteByImgName("weapon/weapon_text1");
            m_tag.SetNativeSize();
            curData = _WeaponInif.m_curdata;
            m_attributelist[0].text = curData.Attack.ToString();
            // Penetrate and crit are fractions shown as percent with two decimals: 0.125 becomes
            // 12.50%.
            m_attributelist[1].text = (curData.Penetrate * 100).ToString("F2") + "%";
            m_attributelist[2].text = (curData.Crit * 100).ToString("F2") + "%";
            m_attributelist[3].text = curData.FireRate.ToString();
            m_attributelist[4].text = curData.MagazineSize.ToString();
            m_attributelist[5].text = curData.ReloadSpeed.ToString();
            m_attributelist[6].text = curData.Accuracy.ToString();
            m_attributelist[7].text = curData.Recoil.ToString();
        }
        else if (_type == 2)
        {
            for (int i = 0; i < m_attributeEndlist.Count; i++)
            {
                m_attributeEndlist[i].gameObject.SetActive(true);
            }
            m_tag.sprite = IconManager.Instance.GetSpriteByImgName("weapon/weapon_text2");
            m_tag.SetNativeSize();
            string cfgName;
            // Config keys are ID_star, for example ID 1207 at 3 stars gives 1207_3, then 1207_4
            // for the next star.
            cfgName = _WeaponInif.m_ID.ToString() + "_" + _WeaponInif.m_StarNum;
            _WeaponInif.setWeaponNextStarData(cfgName);
            // setWeaponNextStarData fills m_maxData, so each value is read right after its call:
            // curData from the current-star key, maxData from the next-star key.
            curData = _WeaponInif.m_maxData;
            cfgName = _WeaponInif.m_ID.ToString() + "_" + (_WeaponInif.m_StarNum + 1);
            _WeaponInif.setWeaponNextStarData(cfgName);
            maxData = _WeaponInif.m_maxData;
            m_attributelist[0].text = curData.Attack.ToString();
            m_attributelist[1].text = (curData.Penetrate * 100).ToString("F2") + "%";
            m_attributelist[2].text = (curData.Crit * 100).ToString("F2") + "%";
            m_attributelist[3].text = curData.FireRate.ToString();
            m_attributelist[4].text = curData.MagazineSize.ToString();
            m_attributelist[5].text = curData.ReloadSpeed.ToString();
            m_attributelist[6].text = curData.Accuracy.ToString();
            m_attributelist[7].text = curData.Recoil.ToString();

            // The color tags are Unity rich text, so the gold shows only when rich text is on for
            // this Text.
            m_attributeEndlist[0].text = ">>  <color=#ffd148>" + maxData.Attack.ToString()+"</color>";
            m_attributeEndlist[1].text = ">>  <color=#ffd148>" + (maxData.Penetrate * 100).ToString("F2") + "%</color>";
            m_attributeEndlist[2].text = ">>  <color=#ffd148>" + (maxData.Crit * 100).ToString("F2") + "%</color>";
            m_attributeEndlist[3].text = ">>  <color=#ffd148>" + maxData.FireRate.ToString()+"</color>";
            m_attributeEndlist[4].text = ">>  <color=#ffd148>" + maxData.MagazineSize.ToString()+"</color>";
            m_attributeEndlist[5].text = ">>  <color=#ffd148>" + maxData.ReloadSpeed.ToString()+"</color>";
            m_attributeEndlist[6].text = ">>  <color=#ffd148>" + maxData.Accuracy.ToString()+"</color>";
            m_attributeEndlist[7].text = ">>  <color=#ffd148>" + maxData.Recoil.ToString()+"</color>";
        }

    }

    void OnEnable()
    {
        if (!m_isInit)
        {
            Init();
        }
        // The listener is added on each enable and all are cleared on disable, so one is attached
        // at a time; confirm destroys the panel at once.
        m_confirmButton.onClick.AddListener(() =>
        {
            GameObject.DestroyImmediate(this.gameObject);
        });
    }


    void OnDisable()
    {
        m_confirmButton.onClick.RemoveAllListeners();
    }
}

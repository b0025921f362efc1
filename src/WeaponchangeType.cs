/*
 * Drives one weapon-type tab, and each instance behaves by its GameObject name, ImageWep0 to
 * ImageWep4. Awake finds that tab's images and listens for type changes for the component's whole
 * life, while the upgrade arrow listens for player-data changes only while enabled. A press sets
 * the show-all flag and weapon type on WeaponDataManager and jumps to an index taken from the
 * player's weapon ID for that slot, or for ImageWep4 starts a fading notice; it then plays a click
 * sound and broadcasts refresh events.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

public class WeaponchangeType : MonoBehaviour,IPointerDownHandler{

    bool m_showNoOpen = false;          //是否展示不可开枪
    Image m_noOpenGun;                      //不可开枪的贴图
    /// <summary>
    /// Static, so the one highlight found by ImageWep1's Awake is shared by all tabs; it stays null
    /// until that tab wakes.
    /// </summary>
    static GameObject m_imageLight;             //光源
    public int m_typeId;                          //武器的类型ID
    private GameObject m_redState;  //箭头状态
    private float m_imageAlpha = 1.0f;
    protected AudioSource m_Audio;             //声音控件

    void Awake()
    {
        m_Audio = this.transform.gameObject.GetComponent<AudioSource>();
        if (this.gameObject.name.Equals("ImageWep1"))
        {
            m_imageLight = GameObject.Find("ImageWep11");
        }
        else if (this.gameObject.name.Equals("ImageWep2"))
        {
            m_noOpenGun = GameObject.Find("ImageSniperGun").GetComponent<Image>();
            m_noOpenGun.enabled = false;
        }
        else if (this.gameObject.name.Equals("ImageWep3"))
        {
            m_noOpenGun = GameObject.Find("ImageSanDangGun").GetComponent<Image>();
            m_noOpenGun.enabled = false;
        }
        else if (this.gameObject.name.Equals("ImageWep4"))
        {
            m_noOpenGun = GameObject.Find("ImageMachineGun").GetComponent<Image>();
            m_noOpenGun.enabled = false;
        }

        m_redState = this.transform.FindChild("UpIdentify").gameObject;
        
        vp_GlobalEvent.Register(EventName.WEAPONTYPECHANGE, isOnLight);

    }

    // Use this for initialization
    void Start () {
       
    }

    void OnEnable () {
        //在激活的时候清空音效资源防止翻页的时候延迟
        m_Audio.clip = null;
        vp_GlobalEvent.Register(EventName.PLAYERDATACHANGE, OnChange);
        OnChange();
    }

    void OnDisable()
    {
        m_Audio.clip = null;
        vp_GlobalEvent.Unregister(EventName.PLAYERDATACHANGE, OnChange);
    }

    void OnChange()
    {
        // The last type index, WEAPON_TYPE_NUM - 1, never shows the upgrade arrow; other types
        // show it only when IsWeaponTypeUp reports true.
        if(m_typeId != WeaponDataManager.WEAPON_TYPE_NUM - 1)
        {
            if (WeaponDataManager.instance.IsWeaponTypeUp(m_typeId))
            {
                m_redState.SetActive(true);
            }
            else
            {
                m_redState.SetActive(false);
            }
        }
        else
        {
            m_redState.SetActive(false);
        }
    }
	
	// Update is called once per frame
	void Update () {
        if (m_showNoOpen)
        {
             // Alpha falls by 0.01 per frame, so from 1.0 the notice fades out in about 100
             // frames, after which Update stops fading and hides the image.
             m_imageAlpha -= 0.01f;
             m_noOpenGun.color = new Color(255, 255, 255,m_imageAlpha);
            if(m_imageAlpha <= 0)
            {
                m_showNoOpen = false;
                m_imageAlpha = 255;
                m_noOpenGun.enabled = false;
            }
        }
	}

    public void OnPointerDown(PointerEventData eventData)
    {
        if (this.gameObject.name.Equals("ImageWep0"))
        {
            WeaponDataManager.instance.m_showAllWeapon = true;
            WeaponDataManager.instance.weponChangeType(0);
        }
        else if (this.gameObject.name.Equals("ImageWep1"))
        {
            WeaponDataManager.instance.m_showAllWeapon = false;
            WeaponDataManager.instance.weponChangeType(0);
            // Worked example: an ID of 1207 gives 1207 / 1000 = 1, then 1 % 100 = 1, minus 1 =
            // index 0; an ID under 1000 gives -1, so no jump is made.
            int weaponIndex = PlayerDataManager.GetInstance().GetFirstWeaponIDs() / 1000 % 100 - 1;
            if (weaponIndex >= 0)
            {
                WeaponDataManager.instance.weaponGotoIndex(weaponIndex); 
            }
        }
        else if (this.gameObject.name.Equals("ImageWep2"))
        {
            WeaponDataManager.instance.m_showAllWeapon = false;
            WeaponDataManager.instance.weponChangeType(1);
            int weaponIndex = PlayerDataManager.GetInstance().GetSecondWeaponIDs() / 1000 % 100 - 1;
            if (weaponIndex >= 0)
            {
                WeaponDataManager.instance.weaponGotoIndex(weaponIndex);
            }
            vp_GlobalEvent<int>.Send("GUIDE_FINISH", 57);
        }
        else if (this.gameObject.name.Equals("ImageWep3"))
        {
            WeaponDataManager.instance.m_showAllWeapon = false;
            WeaponDataManager.instance.weponChangeType(2);
            int weaponIndex = PlayerDataManager.GetInstance().GetThirdWeaponIDs() / 1000 % 100 - 1;
            if (weaponIndex >= 0)
            {
                WeaponDataManager.instance.weaponGotoIndex(weaponIndex);
            }
        }
        else if (this.gameObject.name.Equals("ImageWep4"))
        {
            // ImageWep4 changes no weapon state; it only shows the notice image at full alpha for
            // Update to fade.
            m_showNoOpen = true;
            m_imageAlpha = 1.0f;
            m_noOpenGun.enabled = true;
            m_noOpenGun.color = new Color(255, 255, 255, 1);
        }
        //按钮点击效果
        if (m_Audio != null)
        {
            m_Audio.loop = false;
            m_Audio.Play();
        }
        AudioMusicManager.PlayEffectByID("UI_button", m_Audio, 0, false, false);
        // These events go out for every tab, including ImageWep4 and any name not matched above.
        vp_GlobalEvent.Send(EventName.WEAPONUIREFRESH);
        vp_GlobalEvent.Send(EventName.WEAPONLEFTRIGHT);
        vp_GlobalEvent<int>.Send("GUIDE_START", 66);
    }

    public void isOnLight()
    {
        // Moves the shared highlight 8 units above this tab only when its m_typeId is the current
        // type; the null check covers scenes where ImageWep1 has not set it.
        if (WeaponDataManager.instance.m_currentWeaponType == m_typeId && m_imageLight != null)
        {
            m_imageLight.transform.localPosition = this.gameObject.transform.localPosition+new Vector3(0,8,0);
        }
    }

    void OnDestroy()
    {
        // Pairs with the registration in Awake, so the handler lives exactly as long as the
        // component.
        vp_GlobalEvent.Unregister(EventName.WEAPONTYPECHANGE, isOnLight);
    }
}

/*
 * Fills one weapon row in the weapon list and reacts to taps on it. CreateItem reads the weapon's
 * name, icon and highest star from wpnConfig, then sets weaponItemState and the background: 0 with
 * a buy price when no gun of the highest-star ID is owned, 2 when that ID is in the player's slot
 * for its type, otherwise 1. A tap plays a click sound, marks the row selected on the
 * PanelChangeWep three parents up and turns the root WeaponCanvasUI to this weapon.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
public class weaponsItem : MonoBehaviour {
    private Button   m_touchButton;
    private Text        m_nameText;
    private Text        m_stateText;
    private Image      m_iconImage;
    private Image      m_UpIdentify;

    private GameObject m_bgblue;
    private GameObject m_bgyellow;
    private GameObject m_bggray;
    private GameObject m_highlighted;
    private GameObject m_diamond;
    //记录道具
    public ObscuredInt m_objId = 0;
    public ObscuredInt m_weaponId = 0;
    public ObscuredInt weaponItemState = 0;
    private PanelChangeWep m_panelChangeWep;
    private WeaponCanvasUI m_weaponCanvasUI;

    void Awake()
    {
        m_touchButton = this.transform.Find("touch").GetComponent<Button>();
        m_nameText = this.transform.Find("name/name").GetComponent<Text>();
        m_stateText = this.transform.Find("state/state").GetComponent<Text>();
        m_iconImage = this.transform.Find("icon").GetComponent<Image>();
        m_UpIdentify = this.transform.Find("UpIdentify").GetComponent<Image>();

        m_bgblue = this.transform.Find("state/bgblue").gameObject;
        m_bgyellow = this.transform.Find("state/bgyellow").gameObject;
        m_bggray = this.transform.Find("state/bggray").gameObject;
        m_highlighted = this.transform.Find("highlighted").gameObject;
        m_diamond = this.transform.Find("state/diamond").gameObject;

        // The highlight and upgrade arrow start hidden; CreateItem shows the arrow only for owned
        // weapons.
        m_highlighted.SetActive(false);
        m_UpIdentify.gameObject.SetActive(false);
    }
	// Use this for initialization
	void Start () {
        // Found in Start, so the row must sit three levels under a PanelChangeWep and under a root
        // holding WeaponCanvasUI.
        m_panelChangeWep = this.transform.parent.parent.parent.GetComponent<PanelChangeWep>();
        m_weaponCanvasUI = this.transform.root.GetComponent<WeaponCanvasUI>();
    }

    void OnEnable()
    {
        // Added on each enable and cleared on disable, so one listener is attached while the row
        // is active.
        m_touchButton.onClick.AddListener(iconClick);
    }
    void OnDisable()
    {
        m_touchButton.onClick.RemoveAllListeners();
    }

    /// <summary>
    /// 创建
    /// </summary>
    /// <param name="weaponID"></param>
    /// <param name="objId"></param>
    public void CreateItem(int weaponID, int objId)
    {
        m_objId = objId;
        m_weaponId = weaponID;
        string wpn_Name = wpnConfig.Instance().getById(weaponID.ToString(), "wpn_name");
        string wpn_config = wpnConfig.Instance().getById(weaponID.ToString(), "wpn_config");
        m_nameText.text = wpn_Name;
        m_iconImage.sprite = IconManager.Instance.GetSpriteByImgName(wpn_config);
        int highest_star = wpnConfig.Instance().getIntById(weaponID.ToString(), "highest_star");
        // Key ID_star for the highest star, for example weapon 1207 with highest_star 5 gives
        // 1207_5, mapped to that star's weapon ID for the ownership check.
        string starKey = weaponID +"_"+ highest_star;
        int highestStarId = WeaponStarManager.Instance.GetWeaponID(starKey);
        GunData gunData = GunDataManager.Instance.GetGunDataByWeaponID(weaponID);

        //未拥有
        if (GunDataManager.Instance.GetSameGun(highestStarId) == 0)
        {
            int wpn_shop_ID = wpnConfig.Instance().getIntById(weaponID.ToString(), "wpn_shop_ID");
            float buyPrice = BuyManager.GetInstance().GetKindsById((BuyManager.EN_KindType)wpn_shop_ID).goodPrice;
            m_stateText.text = buyPrice.ToString();
            m_diamond.SetActive(true);
            m_bgblue.SetActive(false);
            m_bggray.SetActive(false);
            m_bgyellow.SetActive(true);
            weaponItemState = 0;
            // These four IDs show 未拥有 on gray with no price, while weaponItemState stays 0.
            if (m_weaponId == 1108 || m_weaponId == 1207 || m_weaponId == 1109 || m_weaponId == 1210)
            {
                m_stateText.text = "未拥有";
                m_bggray.SetActive(true);
                m_bgyellow.SetActive(false);
                m_diamond.SetActive(false);
            }
        }
        else
        {
            int type = wpnConfig.Instance().getIntById(highestStarId.ToString(), "wpn_type");
            // wpn_type starts at 1 while P_weaponData starts at 0, so type 2 checks slot index 1.
            if (PlayerDataManager.GetInstance().P_weaponData[type - 1].m_weaponID == highestStarId)
            {
                m_stateText.text = "已装备";
                m_diamond.SetActive(false);
                m_bgblue.SetActive(false);
                m_bgyellow.SetActive(false);
                m_bggray.SetActive(true);
                weaponItemState = 2;
            }
            else
            {
                m_stateText.text = "装备";
                m_diamond.SetActive(false);
                m_bgblue.SetActive(true);
                m_bgyellow.SetActive(false);
                m_bggray.SetActive(false);
                weaponItemState = 1;
            }
            // The upgrade arrow uses the gun's current WeaponStar, not the highest star used for
            // ownership.
            starKey = weaponID + "_" + GunDataManager.Instance.GetGunDataByWeaponID(weaponID).WeaponStar;
            if (WeaponDataManager.instance.IsWeaponUp(starKey))
            {
                m_UpIdentify.gameObject.SetActive(true);
            }
            else
            {
                m_UpIdentify.gameObject.SetActive(false);
            }
        }
    }


    void iconClick()
    {
        AudioMusicManager.PlayEffectByID("UI_button");
        // m_objId and m_weaponId come from the last CreateItem call; before any call both are 0.
        m_panelChangeWep.setSelected(m_objId);
        m_weaponCanvasUI.Turn(m_weaponId,0);
    }
}

/*
 * Drives a level information panel. It caches its text and button children once in Awake, then
 * fills the title, description and mode text whenever the REFRESH_LEVEL_INFOBOARD global event
 * arrives. A second button opens a gift offer, and that button's visibility is rechecked on every
 * enable and again after a successful payment for the kind the offer returned. Listeners are added
 * in Awake and removed only in OnDestroy, so they stay registered while the panel is merely
 * disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdventureInfoBoard : MonoBehaviour {

    // 标题
    private Text m_infoText;
    private Text m_desText;
    private Text m_modeDesText;

    //关闭
    private Button m_closeButton;
    private Button m_supermanbutteon;

    private BuyManager.EN_KindType m_currentWeapons;

    private GameObject m_presentMap = null;

    private Canvas m_parent;

    void Awake()
    {
        m_infoText = transform.Find("Title").gameObject.GetComponent(typeof(Text)) as Text;
        m_desText = transform.Find("Des/Text").gameObject.GetComponent(typeof(Text)) as Text;
        m_modeDesText = transform.Find("ModeDes/Text").gameObject.GetComponent(typeof(Text)) as Text;
        m_closeButton = transform.Find("CloseButton").gameObject.GetComponent(typeof(Button)) as Button;
        m_supermanbutteon = transform.Find("supermanbutteon").gameObject.GetComponent(typeof(Button)) as Button;

		// The Canvas is taken from the grandparent, so the panel must sit exactly two levels below
		// it; Close later changes its planeDistance.
		m_parent = transform.parent.parent.GetComponent(typeof(Canvas)) as Canvas;

        RegisterAllMessages();
    }

    void OnEnable()
    {
        vp_GlobalEvent<string, string>.Send("GuideSystemEventName", "EnterUI", "LevelInfoBoard");
        // Rechecked on each enable because the offer's availability can change while the panel is
        // hidden.
        m_supermanbutteon.gameObject.SetActive(PopGiftManager.Combination(PopGiftManager.Superman));
    }

    void OnDestroy()
    {
        UnregisterAllMessages();
    }

    private void RegisterAllMessages()
    {
        m_supermanbutteon.onClick.AddListener(ShowSuperman);
        m_closeButton.onClick.AddListener(Close);

        vp_GlobalEvent<int, GameObject>.Register(EventName.REFRESH_LEVEL_INFOBOARD, RefreshInfo);

        //充值回调关系
        vp_GlobalEvent<BuyManager.EN_KindType, EN_PAYSTATE>.Register(EventName.SDKPAYHANDLE, OnPayCallBack);
    }

    private void UnregisterAllMessages()
    {
        m_supermanbutteon.onClick.RemoveAllListeners();
        m_closeButton.onClick.RemoveAllListeners();

        vp_GlobalEvent<int, GameObject>.Unregister(EventName.REFRESH_LEVEL_INFOBOARD, RefreshInfo);
        vp_GlobalEvent<BuyManager.EN_KindType, EN_PAYSTATE>.Unregister(EventName.SDKPAYHANDLE, OnPayCallBack);
    }

    public void RefreshInfo(int levelNum, GameObject presentMap)
    {
        // RefreshInfo can arrive through the global event before Awake has run, so the cached
        // fields are filled on demand; a null m_infoText marks that state.
        if (null == m_infoText)
        {
            Awake();
        }

        RefreshTitleInfo(levelNum);

        m_presentMap = presentMap;
    }

    private void RefreshTitleInfo(int levelNum)
    {
        vp_GlobalEvent<int>.Send(EventName.CURCHAPTER, GlobalLevelData.Instance.GetLevelPageEx(levelNum));

        // The level number is first mapped to a table id, and that id is used for both the name
        // and describe columns.
        m_infoText.text = level.Instance().getById(GlobalLevelData.GetAdventrureLevelId(levelNum), "name");
        m_desText.text = level.Instance().getById(GlobalLevelData.GetAdventrureLevelId(levelNum), "describe");
		m_modeDesText.text = GameModeManager.Instance.ModeDescribe (levelNum);
    }

    // 关闭
    private void Close()
    {
        this.gameObject.SetActive(false);

		// The canvas is pushed back to a plane distance of 100 only when the adventure menu exists
		// and is the current menu.
		if (MainFunc.m_adventureMenu != null && MainFunc.m_currentMenu == MainFunc.m_adventureMenu)
		{
			m_parent.planeDistance = 100.0f;
		}
    }

    private void ShowSuperman()
    {
        AudioMusicManager.PlayEffectByID("UI_button");
        // Keeps the kind the offer returns so that OnPayCallBack can match a later payment result
        // against it.
        m_currentWeapons = PopGiftManager.PopMultipleGift(PopGiftManager.Superman, DataReportManager.EN_ITEMSOURCE.ITEM_BUFF);
    }

    void OnPayCallBack(BuyManager.EN_KindType kindID, EN_PAYSTATE state)
    {
        // Payments for other kinds, and any state other than success, are ignored.
        if (kindID == m_currentWeapons && state == EN_PAYSTATE.PAYSTATE_SUCCEED)
        {
            m_supermanbutteon.gameObject.SetActive(PopGiftManager.Combination(PopGiftManager.Superman));
        }
    }
}

/*
 * Drives a collection-event panel. Awake caches child UI by hierarchy path, OnEnable wires the
 * buttons and subscribes to the REFRESH_COLLECTION_ACT global event, and OnDisable undoes both.
 * Each event delivers an activity info object, which RefreshData turns into a date range, the rule
 * text, the player's held count of the collect item and up to five reward slots sorted by level.
 */
using UnityEngine;
using UnityEngine.UI;
using bj;
using System;

public class CollectionActivity : MonoBehaviour
{
    private Text m_titleText;
    private Text m_timeText;
    private Text m_collectText;
    private Text m_ruleText;
    private Button m_ruleButton;
    private Button m_ruleCloseButton;
    private Button m_closeButton;

    private GameObject m_rulePanel;

    private CollectionItem[] m_items;

    private void Awake()
    {
        m_titleText = transform.Find("TitleBg/TitleText").GetComponent<Text>();
        m_timeText = transform.Find("TimeText").GetComponent<Text>();
        m_collectText = transform.Find("CollectText").GetComponent<Text>();

        m_ruleText = transform.Find("RulePanel/bg/scrollrect/ruleInfo").GetComponent<Text>();

        m_ruleButton = transform.Find("RuleButton").GetComponent<Button>();
        m_closeButton = transform.Find("CloseButton").GetComponent<Button>();
        m_ruleCloseButton = transform.Find("RulePanel/bg/closeButton").GetComponent<Button>();

        m_rulePanel = transform.Find("RulePanel").gameObject;

        // Five slots, found as Award1 to Award5 under AwardScroll/grid; this count has to match
        // the children that exist in the prefab.
        m_items = new CollectionItem[5];
        for (int i = 0; i < m_items.Length; i++)
        {
            m_items[i] = transform.Find("AwardScroll/grid/Award" + (i + 1)).GetComponent<CollectionItem>();
        }
    }

    private void OnEnable()
    {
        // The rule overlay starts hidden each time the panel is shown, whatever state it was left
        // in.
        m_rulePanel.SetActive(false);

        m_ruleButton.onClick.AddListener(() =>
        {
            m_rulePanel.SetActive(true);
        });

        m_ruleCloseButton.onClick.AddListener(() =>
        {
            m_rulePanel.SetActive(false);
        });

        m_closeButton.onClick.AddListener(() =>
        {
            // Destroys the parent object, so the whole panel hierarchy goes, not just this
            // component.
            DestroyImmediate(transform.parent.gameObject);
        });

        vp_GlobalEvent<bj.CollectActiveInfo>.Register(EventName.REFRESH_COLLECTION_ACT, RefreshData);
    }

    private void OnDisable()
    {
        // Listeners are added on every OnEnable, so clearing them here keeps a re-enabled panel
        // from running each handler twice.
        m_ruleButton.onClick.RemoveAllListeners();
        m_ruleCloseButton.onClick.RemoveAllListeners();
        m_closeButton.onClick.RemoveAllListeners();

        vp_GlobalEvent<bj.CollectActiveInfo>.Unregister(EventName.REFRESH_COLLECTION_ACT, RefreshData);
    }

    public void RefreshData(bj.CollectActiveInfo _data)
    {
        // Both timestamps pass through their string form into HttpUtility.StrToDateTime and are
        // shown as year/month/day joined by a dash.
        m_timeText.text = HttpUtility.StrToDateTime(_data.start_time_stamp.ToString()).ToString("yyyy/MM/dd") + " - " + HttpUtility.StrToDateTime(_data.end_time_stamp.ToString()).ToString("yyyy/MM/dd");
        m_ruleText.text = _data.rule;
        m_collectText.text = ItemManager.instance.getItemNumById(SaveManager.Instance.GetCollectDropID()).ToString();
        // Sorting in place reorders the caller's list; afterwards slot i shows the i-th lowest
        // reward_level, so levels 3, 1, 2 land in Award1 to Award3 as 1, 2, 3.
        _data.reward_info.Sort((CollectRewardInfo left, CollectRewardInfo right) =>
        {
            return left.reward_level.CompareTo(right.reward_level);
        });

        // Expects at most five entries; slots past the list's count keep whatever they showed
        // before.
        for (int i = 0; i < _data.reward_info.Count; i++)
        {
            m_items[i].GetData(_data.reward_info[i]);
        }
    }
}

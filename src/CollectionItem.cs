/*
 * Shows one reward slot of the collection event and handles its exchange. GetData stores the
 * slot's reward level, fills its texts and icon, chooses between the locked, already-exchanged and
 * exchangeable states, and caches the goods list and the item count left after paying. Exchange
 * sends a request with the current count, level, diamonds and activity id. OnExchange grants the
 * goods, marks the level exchanged in PlayerPrefs and asks the server for fresh activity state.
 * OnGetCollectionConfig stores that reply in CollectionManager and rebroadcasts it, so
 * CollectionActivity redraws every slot.
 */
using UnityEngine;
using System.Collections.Generic;
using bj;
using UnityEngine.UI;
using System;

public class CollectionItem : MonoBehaviour
{
    private Text m_infoText;
    private Text m_restNumText;
    private Text m_numText;
    private Text m_noticeText;
    private Image m_itemImage;
    private Button m_exchangeButton;
    private GameObject m_exchanged;
    private GameObject m_lock;

    private List<GoodsInfo> m_goodsList;
    /// <summary>
    /// Reward level of the latest data; it keys both the exchange request and the "CollectReward"
    /// PlayerPrefs flag.
    /// </summary>
    private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_rewardLevel;
    /// <summary>
    /// Collect-item count expected after this exchange; it is set only when the button is made
    /// interactable and is written back in OnExchange.
    /// </summary>
    private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_restItemNum = 0;

    private void Awake()
    {
        m_infoText = transform.Find("InfoText").GetComponent<Text>();
        m_restNumText = transform.Find("RestNumText").GetComponent<Text>();
        m_numText = transform.Find("NumText").GetComponent<Text>();
        m_noticeText = transform.Find("Notice").GetComponent<Text>();
        m_itemImage = transform.Find("ItemImage").GetComponent<Image>();
        m_exchangeButton = transform.Find("ExchangeButton").GetComponent<Button>();
        m_exchanged = transform.Find("Exchanged").gameObject;
        m_lock = transform.Find("Lock").gameObject;

        m_goodsList = new List<bj.GoodsInfo>();
    }

    private void OnEnable()
    {
        // Subscribed on enable and cleared on disable, so a disabled slot handles no clicks.
        m_exchangeButton.onClick.AddListener(Exchange);
    }

    private void OnDisable()
    {
        m_exchangeButton.onClick.RemoveAllListeners();
    }

    public void GetData(CollectRewardInfo _data)
    {
        m_rewardLevel = _data.reward_level;
        // A fixed label and the remaining-prize count are joined into one string.
        m_restNumText.text = "奖品剩余数量：" + _data.surplus_award_people;
        m_infoText.text = _data.reward_descripe;
        // Each ampersand in the second description becomes a line break.
        m_numText.text = _data.reward_descripe2.Replace('&', '\n');
        m_noticeText.text = _data.unlocal_descripe;
        m_itemImage.sprite = IconManager.Instance.GetSpriteByImgName(_data.pic_id);

        if (!_data.is_unlocked)
        {
            m_lock.SetActive(true);
        }
        else
        {
            m_lock.SetActive(false);

            // A slot counts as exchanged if its PlayerPrefs flag is 1 or its Exchanged marker is
            // already visible from an earlier refresh; this method never hides that marker once
            // shown.
            if (PlayerPrefs.GetInt("CollectReward" + m_rewardLevel) == 1 || m_exchanged.activeInHierarchy)
            {
                m_exchanged.SetActive(true);
            }
            else
            {
                m_exchangeButton.gameObject.SetActive(true);

                // Exchange needs prizes left and enough collect items: holding 12 with a cost of
                // 10 enables the button and stores 2 as the remainder.
                if (_data.surplus_award_people > 0 && ItemManager.instance.getItemNumById(SaveManager.Instance.GetCollectDropID()) >= _data.consume_collect_num)
                {
                    m_exchangeButton.interactable = true;
                    m_restItemNum = ItemManager.instance.getItemNumById(SaveManager.Instance.GetCollectDropID()) - _data.consume_collect_num;
                }
                else
                {
                    m_exchangeButton.interactable = false;
                }
            }
        }

        // Goods are copied into the local list, which holds only the rewards from the latest
        // GetData call.
        m_goodsList.Clear();

        for (int i = 0; i < _data.rewards.Count; i++)
        {
            m_goodsList.Add(_data.rewards[i]);
        }
    }

    private void Exchange()
    {
        // Reports the click, using the slot's description text as the label.
        DataReportManager.instance.RecordButton(m_infoText.text + "点击兑换");

        uint _cmd = 1021;
        bj.CSCollectExchangeReq _data = new CSCollectExchangeReq();
        _data.cur_collect_num = ItemManager.instance.getItemNumById(SaveManager.Instance.GetCollectDropID());
        _data.reward_level = m_rewardLevel;
        _data.diamond_num = (int)PlayerDataManager.GetInstance().Diamonds;
        _data.active_id = SaveManager.Instance.GetCollectActID();
        // The reply, for command code 1021, is handled by OnExchange.
        HttpUtility.Instance.HttpRequest(3, false, true, _cmd, _data, OnExchange);
    }

    private void OnExchange(uint _cmd, byte[] _content)
    {
        CSCollectExchangeRes _res = Network.PackCodec.Deserialize<CSCollectExchangeRes>(_content);

        if (_res != null)
        {
            if (_res.RetCode == 0)
            {
                // Granted goods set this to true and type-9 goods set it to false, so the last
                // good in the list decides whether the success popup shows.
                bool _hasReceived = false;

                for (int i = 0; i < m_goodsList.Count; i++)
                {
                    // Goods of type 9 are not added to inventory; instead the phone-board popup
                    // opens and the reward level is broadcast on PHONE_UPLOAD_COLLECTION.
                    if (m_goodsList[i].type == 9)
                    {
                        PopUiManager.GetInstance().ShowPopUI(PopUiManager.EN_PopType.e_PhoneBoard);
                        vp_GlobalEvent<int>.Send(EventName.PHONE_UPLOAD_COLLECTION, m_rewardLevel);
                        _hasReceived = false;
                    }
                    else
                    {
                        GameDefine.ObjectInfo _info = new GameDefine.ObjectInfo();
                        _info.objectId = m_goodsList[i].id;
                        _info.objectType = (GameDefine.EN_ObjectType)m_goodsList[i].type;
                        _info.objectNum = m_goodsList[i].num;
                        // Every other good becomes an ObjectInfo of its own id, type and count and
                        // is added with source code 66.
                        AddObjectManager.Instance.AddObjectByObjectInfo(_info, 66);
                        _hasReceived = true;
                    }
                }

                if (_hasReceived)
                {
                    PopUiManager.GetInstance().ShowPresentPopUI(PopUiManager.EN_PopType.e_CustomDialog, "兑换成功！");
                }

                // The held count is overwritten with the remainder computed in GetData rather than
                // decremented from the current value.
                ItemManager.instance.SetItemNum(SaveManager.Instance.GetCollectDropID(), m_restItemNum);
                // Persisting the flag lets the next GetData show this level as exchanged even
                // before the server refresh arrives.
                PlayerPrefs.SetInt("CollectReward" + m_rewardLevel, 1);
                m_exchangeButton.gameObject.SetActive(false);
                m_exchanged.SetActive(true);

                // State is re-fetched after success, code 8 and code 5 so remaining counts redraw;
                // other codes and a failed parse only show a popup.
                NetUtil.Instance.GetActivityState(OnGetCollectionConfig, EnmActiveType.EnmActiveCollect, 2, true);
            }
            else if (_res.RetCode == 8)
            {
                // Code 8 shows a message that this round's rewards are used up.
                PopUiManager.GetInstance().ShowPresentPopUI(PopUiManager.EN_PopType.e_CustomDialog, "兑换失败\n\n本期奖励已兑完");
                NetUtil.Instance.GetActivityState(OnGetCollectionConfig, EnmActiveType.EnmActiveCollect, 2, true);
            }
            else if (_res.RetCode == 5)
            {
                // Code 5 shows a message that the data is abnormal and the player cannot take
                // part.
                PopUiManager.GetInstance().ShowPresentPopUI(PopUiManager.EN_PopType.e_CustomDialog, "数据异常，无法参与活动");
                NetUtil.Instance.GetActivityState(OnGetCollectionConfig, EnmActiveType.EnmActiveCollect, 2, true);
            }
            else
            {
                PopUiManager.GetInstance().ShowPresentPopUI(PopUiManager.EN_PopType.e_CustomDialog, "网络异常");
            }
        }
        else
        {
            PopUiManager.GetInstance().ShowPresentPopUI(PopUiManager.EN_PopType.e_CustomDialog, "网络异常");
        }
    }

    private void OnGetCollectionConfig(uint _cmd, byte[] _content)
    {
        // Only a RetCode of 0 updates the cached info and triggers a redraw; any other reply, or a
        // failed parse, is dropped silently.
        CSGetActiveInfoRes res = Network.PackCodec.Deserialize<CSGetActiveInfoRes>(_content);

        if (res != null)
        {
            if (res.RetCode == 0)
            {
                //保存收集活动信息
                CollectionManager.Instance.CollectActivityInfo = res.collect_info;
                vp_GlobalEvent<bj.CollectActiveInfo>.Send(EventName.REFRESH_COLLECTION_ACT, res.collect_info);
            }
        }
    }
}

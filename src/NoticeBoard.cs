/*
 * Displays one server notice per board instance. Awake registers the board's transform in
 * NoticeBoardData.NoticeBoardList and listens for an UPDATE_NOTICE event aimed at that transform.
 * Refresh shows the panel matching the notice type and records the notice's position. Close
 * destroys the board and sends either that position onward or a version-check request.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// FILE:NoticeBoard.cs
/// 公告板组件
/// </summary>

public class NoticeBoard : MonoBehaviour
{
    #region Parameter

    //--面板状态--//
    private GameObject m_WordPanel;
    private GameObject m_PicPanel;
    private GameObject m_WpPanel;

    //--组件对象--//
    private Button m_closeButton; //关闭按钮

    private Text m_wordInfo;      //文本信息

    private Image m_picImage;     //图片信息

    private Text m_wpInfo;        //文图信息
    private Image m_wpImage;      //文图图片

    //--逻辑参数--//
    private int m_listOrder;

    #endregion

    private void Awake()
    {
        //获取面板

        m_WordPanel = transform.Find("PanelBg/WordPanel").gameObject;
        m_PicPanel = transform.Find("PanelBg/PicPanel").gameObject;
        m_WpPanel = transform.Find("PanelBg/WpPanel").gameObject;

        m_closeButton = transform.Find("PanelBg/CloseButton").GetComponent<Button>();

        m_wordInfo = transform.Find("PanelBg/WordPanel/scrollrect/Info").GetComponent<Text>();

        m_picImage = transform.Find("PanelBg/PicPanel/Image").GetComponent<Image>();

        m_wpInfo = transform.Find("PanelBg/WpPanel/scrollrect/Info").GetComponent<Text>();
        m_wpImage = transform.Find("PanelBg/WpPanel/Image").GetComponent<Image>();

        //禁用子面板
        m_WordPanel.SetActive(false);
        m_PicPanel.SetActive(false);
        m_WpPanel.SetActive(false);

        //传入实例数组中
        NoticeBoardData.Instance.NoticeBoardList.Add(transform);

        //初始化事件
        m_closeButton.onClick.AddListener(Close);


        //刷新事件
        vp_TargetEvent<NoticeBoardData.NoticeData, int>.Register(transform, EventName.UPDATE_NOTICE, Refresh);
    }

    private void OnDestroy()
    {
        m_closeButton.onClick.RemoveAllListeners();

        //销毁刷新事件
        vp_TargetEvent<NoticeBoardData.NoticeData, int>.Unregister(transform, EventName.UPDATE_NOTICE, Refresh);
    }

    //刷新数据
    private void Refresh(NoticeBoardData.NoticeData _update, int _order)
    {
        // Model 1 shows text only, 2 a picture only and 3 both. Any other value activates no panel
        // but still records the order. In content, each '&' becomes a line break.
        switch (_update.model)
        {
            case 1:
                m_WordPanel.SetActive(true);
                m_wordInfo.text = _update.content.Replace("&", "\n");
                break;
            case 2:
                m_PicPanel.SetActive(true);
                // When no sprite is found for the name, the image keeps whatever sprite it already
                // had.
                if (IconManager.Instance.GetSpriteByImgName(_update.pic) != null)
                {
                    m_picImage.sprite = IconManager.Instance.GetSpriteByImgName(_update.pic);
                }
                break;
            case 3:
                m_WpPanel.SetActive(true);
                m_wpInfo.text = _update.content.Replace("&", "\n");
                if (IconManager.Instance.GetSpriteByImgName(_update.pic) != null)
                {
                    m_wpImage.sprite = IconManager.Instance.GetSpriteByImgName(_update.pic);
                }
                break;
        }
        // m_listOrder stays 0 if no Refresh event arrives before Close.
        m_listOrder = _order;
    }

    private void Close()
    {
        // Destroy is deferred to the end of the frame, so the events below are still sent from
        // this component.
        Destroy(transform.parent.gameObject);

        //发送关闭事件
        if (m_listOrder <= NoticeBoardData.Instance.NoticeBoardList.Count - 1)
        {
            vp_GlobalEvent<int>.Send(EventName.SHOW_UPDATE, m_listOrder);
        }
        else
        {
            vp_GlobalEvent.Send(EventName.CHECK_VERSION_UPDATE);
        }
    }
}

using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Opens the game's popups: each type is a view under Resources/PopUI whose "text" child shows
/// the message and whose "button" child closes it. Close removes the popup and calls back.
/// </summary>
public class PopUiManager
{
    public enum EN_PopType
    {
        e_CustomDialog,
        e_NetError,
        e_WeaponShowBoard,
        e_Vip,
        e_ReBorn,
        e_PhoneBoard,
        e_CustomGet,
    }

    private static PopUiManager m_instance;

    public static PopUiManager GetInstance()
    {
        if (m_instance == null)
        {
            m_instance = new PopUiManager();
        }
        return m_instance;
    }

    private GameObject m_curPop;
    private Action m_callback;

    public GameObject CurPop
    {
        get { return m_curPop; }
    }

    public void ShowPopUI(EN_PopType _type)
    {
        ShowPopUI(_type, null);
    }

    public void ShowPopUI(EN_PopType _type, bool _isShow)
    {
        if (_isShow)
        {
            ShowPopUI(_type, null);
        }
    }

    public void ShowPopUI(EN_PopType _type, Action _callback)
    {
        ShowPresentPopUI(_type, null, false, 0, _callback);
    }

    public void ShowPresentPopUI(EN_PopType _type, string _text, bool _isCancel = false, int _num = 0, Action _callback = null)
    {
        Open(_type.ToString());
        m_callback = _callback;
        Transform text = m_curPop.transform.Find("text");
        if (_text != null && text != null)
        {
            text.GetComponent<Text>().text = _text;
        }
    }

    //网络错误, with the code the server or the request gave
    public void ShowNetError(int _code)
    {
        ShowPresentPopUI(EN_PopType.e_NetError, "网络异常(" + _code + ")");
    }

    //钻石礼包
    public void ShowBigDiamond()
    {
        Open("BigDiamond");
    }

    //打开 Resources/PopUI 下的弹窗, in place of the one open
    private void Open(string _name)
    {
        Close(false);
        m_curPop = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("PopUI/" + _name));
        m_curPop.transform.Find("button").GetComponent<Button>().onClick.AddListener(Close);
    }

    //关闭当前弹窗
    public void Close()
    {
        Close(true);
    }

    private void Close(bool _callBack)
    {
        if (m_curPop != null)
        {
            UnityEngine.Object.Destroy(m_curPop);
        }
        m_curPop = null;
        Action callback = m_callback;
        m_callback = null;
        if (_callBack && callback != null)
        {
            callback();
        }
    }
}

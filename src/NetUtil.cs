/*
 * Wraps three HTTP requests behind a lazily created singleton. Each method builds a small protobuf
 * request, tags it with a fixed command id, and hands it to HttpUtility.Instance.HttpRequest along
 * with the caller's timeout, loading-indicator flag and callback. The callback receives the
 * command id and the raw response bytes, and the caller must deserialize them itself.
 */
using UnityEngine;
using ProtoBuf;
using Network;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using System;

public class NetUtil
{
    private static NetUtil m_instance;
    private Action CallBack;
    private Action<uint, byte[]> CallBackTwo;
    private int tryAgainCount;

    private static readonly object lockHelper = new object();

    /// <summary>
    /// Double-checked locking: the unlocked null test skips the lock once the instance exists. The
    /// second test inside the lock stops two threads that both saw null from each creating an
    /// instance.
    /// </summary>
    public static NetUtil Instance
    {
        get
        {
            if (m_instance == null)
            {
                lock (lockHelper)
                {
                    if (m_instance == null)
                        m_instance = new NetUtil();
                }
            }
            return m_instance;
        }
    }

    #region http system
    public void GetActivityState(Action<uint, byte[]> call, bj.EnmActiveType _type, int _time, bool _showLoading)
    {
        uint _cmd = 1019u;
        bj.CSGetActiveInfoReq req = new bj.CSGetActiveInfoReq();
        req.active_type = (int)_type;
        HttpUtility.Instance.HttpRequest(_time, false, _showLoading, _cmd, req, call);
    }

    public void GetActivityTimeState(Action<uint, byte[]> call, int _time, bool _showLoading)
    {
        uint _cmd = 1027u;
        bj.CSActiveControlReq req = new bj.CSActiveControlReq();
        HttpUtility.Instance.HttpRequest(_time, false, _showLoading, _cmd, req, call);
    }

    public void GetNetTime(Action<uint, byte[]> call, int _time, bool _showLoading)
    {
        uint _cmd = 1015u;
        bj.GetServerTimeReq req = new bj.GetServerTimeReq();
        HttpUtility.Instance.HttpRequest(_time, false, _showLoading, _cmd, req, call);
    }
    #endregion
}

/*
 * Drives a rename panel. Commit or SignName sends the chosen name as command 1003, and only if
 * that succeeds is a second request (1017) sent with the player's gold, diamonds and consumption
 * totals. The name is saved locally and the panel closed only after the second reply succeeds. Any
 * other failure shows a network error and closes the panel, while return code 3 from the first
 * call leaves it open. m_name carries the submitted name from UpdateName through to
 * OnUploadCheatInfo.
 */
using UnityEngine;
using UnityEngine.UI;
using ProtoBuf;
using Network;
using CodeStage.AntiCheat.ObscuredTypes;

public class NikeNameBoard : MonoBehaviour
{
    private GameObject changeNameGo;
    private GameObject tipGo;
    private Button m_closeButton;
    private Button m_commitButton;
    private Button m_randomNameButton;
    private InputField inputField;
    private Text m_showText;
    private Text inputText;

    private string nikename = string.Empty;
    private string m_name = string.Empty;

    void Awake()
    {
        changeNameGo = transform.Find("PanelBg/shopSuccess").gameObject;
        tipGo = transform.Find("PanelBg/CostDiamondTip").gameObject;
        tipGo.SetActive(false);
        inputText = transform.Find("PanelBg/shopSuccess/InputField/Text").GetComponent<Text>();
        m_closeButton = transform.Find("PanelBg/shopSuccess/close").GetComponent<Button>();
        m_commitButton = transform.Find("PanelBg/shopSuccess/cdBut").GetComponent<Button>();
        m_randomNameButton = transform.Find("PanelBg/shopSuccess/randomName").GetComponent<Button>();
        m_showText = transform.Find("PanelBg/shopSuccess/InputField/Placeholder").GetComponent<Text>();
        inputField = transform.Find("PanelBg/shopSuccess/InputField").GetComponent<InputField>();
    }

    /// <summary>
    /// Listeners are added here and all removed in OnDisable, so re-enabling the panel does not
    /// stack duplicate handlers. The placeholder shows the current global name.
    /// </summary>
    void OnEnable()
    {
        m_closeButton.onClick.AddListener(Close);
        m_commitButton.onClick.AddListener(Commit);
        m_randomNameButton.onClick.AddListener(RandomName);

        m_showText.text = GlobalData.m_playername;
    }

    void OnDisable()
    {
        m_closeButton.onClick.RemoveAllListeners();
        m_commitButton.onClick.RemoveAllListeners();
        m_randomNameButton.onClick.RemoveAllListeners();
    }

    public void Close()
    {
        // Destroys the parent object immediately, taking this panel with it.
        DestroyImmediate(transform.parent.gameObject);
    }

    public void UpdateName(string _name)
    {
        uint _cmd = 1003u;
        bj.CSCreateRoleReq _body = new bj.CSCreateRoleReq();
        _body.Name = _name;
        m_name = _name;
        // Uses the same argument order as NetUtil's wrappers: 2 as the time value, with the
        // loading indicator shown.
        HttpUtility.Instance.HttpRequest(2, false, true, _cmd, _body, OnUpdateName);
    }

    public void OnUpdateName(uint cmd, byte[] content)
    {
        bj.CSCreateRoleRes res = PackCodec.Deserialize<bj.CSCreateRoleRes>(content);
        if (res != null && res.RetCode == 0)
        {
            SaveManager.Instance.SaveUID((int)res.RoleData.Uid);
            UploadCheatInfo();
        }
        else if (res != null && res.RetCode == 3)
        {
            // The panel stays open so the player can submit a different name.
            PopUiManager.GetInstance().ShowPresentPopUI(PopUiManager.EN_PopType.e_CustomDialog, "含有敏感词！", false, 0, null);
        }
        else
        {
            // A reply that fails to deserialize is reported as code -2.
            PopUiManager.GetInstance().ShowNetError(res == null ? -2 : res.RetCode);
            Close();
        }
    }

    public void UploadCheatInfo()
    {
        uint _cmd = 1017u;
        bj.UploadRoleReq _body = new bj.UploadRoleReq();
        _body.cheat_info = new bj.CheatInfo();
        _body.cheat_info.gold = (uint)(int)PlayerDataManager.GetInstance().GoldMoney;
        _body.cheat_info.diamonds = (uint)(int)PlayerDataManager.GetInstance().Diamonds;
        // Casting through float and then int drops any fractional part before the value is stored
        // as uint.
        _body.cheat_info.consume_gold = (uint)(int)(float)SaveManager.Instance.LoadCostGold();
        _body.cheat_info.consume_diamond = (uint)(int)(float)SaveManager.Instance.LoadCostDiamond();
        HttpUtility.Instance.HttpRequest(2, false, false, _cmd, _body, OnUploadCheatInfo);
    }

    public void OnUploadCheatInfo(uint cmd, byte[] content)
    {
        bj.UploadRoleRes res = PackCodec.Deserialize<bj.UploadRoleRes>(content);
        if (res != null && res.RetCode == 0)
        {
            PopUiManager.GetInstance().ShowPresentPopUI(PopUiManager.EN_PopType.e_CustomDialog, "提交成功！", false, 0, null);
            SaveManager.Instance.SavePlayerNetName(m_name);
            // The two events go out 0.2 seconds later, after Close has already run.
            TimerUtil.In(0.2f, () =>
            {
                vp_GlobalEvent.Send(EventName.PLAYERDATACHANGE);
                vp_GlobalEvent.Send(EventName.PVPREQUESTLIST);
            });
            Close();
        }
        else
        {
            PopUiManager.GetInstance().ShowNetError(res == null ? -2 : res.RetCode);
            Close();
        }
    }

    public void Commit()
    {
        AudioMusicManager.PlayEffectByID("UI_button");

        // An empty input keeps the existing global name, which may be one RandomName just
        // produced. Committing with no typed text therefore submits that name.
        if (!string.IsNullOrEmpty(inputText.text))
        {
            GlobalData.m_playername = inputText.text;
        }

        SignName(GlobalData.m_playername);
    }

    public void SignName(string name)
    {
        nikename = name;
        if (string.IsNullOrEmpty(nikename))
        {
            PopUiManager.GetInstance().ShowPresentPopUI(PopUiManager.EN_PopType.e_CustomDialog, "请输入游戏昵称", false, 0, null);
        }
        else
        {
            UpdateName(nikename);
        }
    }

    public void RandomName()
    {
        AudioMusicManager.PlayEffectByID("UI_button");

        GlobalData.m_playername = RankManager.Instance.ComposeName().ToString();
        // The global name changes at once, but the placeholder only updates 0.2 seconds later.
        TimerUtil.In(0.2f, () =>
        {
            // The panel may have been closed within the delay.
            if (m_showText != null)
            {
                m_showText.text = GlobalData.m_playername;
            }
        });

    }

}

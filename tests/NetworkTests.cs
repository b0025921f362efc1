/*
 * Drives the client's network code against an in-process GameServer that each test instance
 * starts. It covers NetUtil requests, the PVP match flow, the nickname board, collection-activity
 * exchanges, ServerAdress settings and byte helpers, and server-time reads. Replies arrive
 * asynchronously, so tests call Pump to step frames until the awaited callback, scene or popup
 * appears, failing after ten seconds. The server's Clock, activity and role data are set directly
 * to shape replies, and Stop makes later requests fail so the error paths show.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class NetworkTests : EngineTest, IDisposable
{
    readonly GameServer m_server = GameServer.Start();

    /// <summary>
    /// Because IDisposable is re-declared here, xUnit's dispose call lands on this explicit
    /// implementation. It stops the server first and then runs the base Dispose, which deletes the
    /// temp folder.
    /// </summary>
    void IDisposable.Dispose() { m_server.Stop(); Dispose(); }

    [Fact]
    public void N1_NetUtilRequestsReachTheServer()
    {
        m_server.Clock = new DateTime(2026, 3, 5, 8, 30, 0);
        m_server.Collect = GameServer.NewCollectActivity(new DateTime(2026, 3, 1), 15);
        var answers = new Dictionary<uint, byte[]>();
        // Answers are keyed by command id, so Pump waits until all three have arrived in any
        // order.
        NetUtil.Instance.GetActivityState((cmd, bytes) => answers[cmd] = bytes, bj.EnmActiveType.EnmActiveCollect, 2, false);
        NetUtil.Instance.GetActivityTimeState((cmd, bytes) => answers[cmd] = bytes, 2, false);
        NetUtil.Instance.GetNetTime((cmd, bytes) => answers[cmd] = bytes, 2, false);
        Pump(() => answers.Count == 3);
        // Each reply comes back as raw bytes and is decoded with PackCodec into the reply type for
        // its command.
        Assert.Equal(501, Network.PackCodec.Deserialize<bj.CSGetActiveInfoRes>(answers[1019]).collect_info.collect_goods_id);
        Assert.True(Network.PackCodec.Deserialize<bj.CSActiveControlRes>(answers[1027]).active_list[0].is_open);
        bj.GetServerTimeRes time = Network.PackCodec.Deserialize<bj.GetServerTimeRes>(answers[1015]);
        // server_time is a stamp whose text StrToDateTime turns back into the server's clock.
        Assert.Equal(m_server.Clock, HttpUtility.StrToDateTime(time.server_time.ToString()));
    }

    [Fact]
    public void N2_PvpMatchSetsUpTeamsAndLoadsTheLevel()
    {
        // In matching mode with type 1, UploadCheatInfo starts a chain of three requests. On
        // success, that chain fills the PVP data and loads the loading_PVP scene.
        GlobalData.CurPvpType = 1;
        GlobalData.CurPvpMode = GameDefine.PVP_MODE.P_matching;
        PVPData.Instance.ClearMatchAIData();
        PVPData.Instance.UploadCheatInfo();
        Pump(() => Application.loadedLevelName == "loading_PVP");
        // The server records commands in the order it received them.
        Assert.Equal(new uint[] { 1017, 1009, 1011 }, m_server.Commands.ToArray());
        Assert.Equal(5, PVPData.Instance.LevelData.num());
        List<PvpRoleData> all = PVPData.Instance.PvpTeamDic[GameDefine.PVP_Define.AllTeam];
        // The all-team list holds six roles, three of them on the player's team. The first AI from
        // PvpAiList sits at index 1.
        Assert.Equal(6, all.Count);
        Assert.Equal(3, all.FindAll(r => r.m_team == EnemyModel.E_PVP_TEAM.Player).Count);
        Assert.Equal(PVPData.Instance.PvpAiList[0].name, all[1].m_name);
        Assert.Equal(EN_MODETYPE.E_PVP, GlobalLevelData.Instance.CurModeType);

        // Type 7 gets an error reply, shown as a popup whose text ends in (1). With the server
        // stopped, the same call shows code (-2) instead.
        GlobalData.CurPvpType = 7;
        PVPData.Instance.UploadCheatInfo();
        Pump(() => PopUiManager.GetInstance().CurPop != null);
        Assert.Equal("网络异常(1)", PopText());
        m_server.Stop();
        PVPData.Instance.UploadCheatInfo();
        Pump(() => PopText() == "网络异常(-2)");
        // Sets the PVP type back to 1, since this static survives across tests.
        GlobalData.CurPvpType = 1;
    }

    [Fact]
    public void N3_NicknameBoardCommitsRandomAndRejectedNames()
    {
        // One counter listens to both events, and the successful commit is expected to raise them
        // twice in all.
        int sent = 0;
        vp_GlobalCallback count = () => sent++;
        vp_GlobalEvent.Register(EventName.PVPREQUESTLIST, count);
        vp_GlobalEvent.Register(EventName.PLAYERDATACHANGE, count);
        try
        {
            // With no player name set, confirming the empty board only shows a prompt popup.
            GlobalData.m_playername = null;
            GameObject canvas = Open("NikeName/NikeNameCanvas");
            Transform panel = canvas.transform.Find("NikeNameBoard/PanelBg/shopSuccess");
            panel.Find("cdBut").GetComponent<Button>().onClick.Invoke();
            Assert.Equal("请输入游戏昵称", PopText());

            // The random-name button fills GlobalData.m_playername within 0.3 s and shows the name
            // as the input's placeholder.
            panel.Find("randomName").GetComponent<Button>().onClick.Invoke();
            UnityHost.RunFor(0.3f);
            Assert.False(string.IsNullOrEmpty(GlobalData.m_playername));
            Assert.Equal(GlobalData.m_playername, panel.Find("InputField/Placeholder").GetComponent<Text>().text);

            // A name the server rejects keeps the canvas open with a popup. A valid name closes
            // the canvas, saves the UID and name that came back, and sets the name on the server's
            // role 10001.
            panel.Find("InputField/Text").GetComponent<Text>().text = "admin007";
            panel.Find("cdBut").GetComponent<Button>().onClick.Invoke();
            Pump(() => PopText() == "含有敏感词！");
            Assert.True(canvas != null);

            panel.Find("InputField/Text").GetComponent<Text>().text = "Falcon";
            panel.Find("cdBut").GetComponent<Button>().onClick.Invoke();
            Pump(() => canvas == null);
            Assert.Equal("提交成功！", PopText());
            Assert.Equal(10001, PlayerPrefs.GetInt("UID"));
            Assert.Equal("Falcon", PlayerPrefs.GetString("PlayerNetName"));
            Assert.Equal("Falcon", m_server.Roles[10001].Name);
            UnityHost.RunFor(0.3f);
            Assert.Equal(2, sent);
        }
        finally
        {
            vp_GlobalEvent.Unregister(EventName.PVPREQUESTLIST, count);
            vp_GlobalEvent.Unregister(EventName.PLAYERDATACHANGE, count);
        }
    }

    /// <summary>
    /// Requests the collection activity and pumps frames until the reply is decoded. If no reply
    /// comes, Pump's timeout fails the test.
    /// </summary>
    bj.CSGetActiveInfoRes GetCollectActivity()
    {
        bj.CSGetActiveInfoRes res = null;
        NetUtil.Instance.GetActivityState((cmd, bytes) => res = Network.PackCodec.Deserialize<bj.CSGetActiveInfoRes>(bytes), bj.EnmActiveType.EnmActiveCollect, 2, false);
        Pump(() => res != null);
        return res;
    }

    [Fact]
    public void N4_CollectionActivityShowsTiersAndExchanges()
    {
        // The saved activity id 0 is not the server's, so NewActJudge treats the reply as a new
        // activity. It saves id 1, zeroes the saved drop item's count and the CollectReward flags,
        // and takes the new drop id range, which no longer includes 501.
        SaveManager.Instance.SaveCollectActID(0);
        SaveManager.Instance.SaveCollectDropID(501);
        ItemManager.instance.SetItemNum(501, 40);
        PlayerPrefs.SetInt("CollectReward1", 1);
        // The tiers reach the client in reverse order, yet Award1 is still the reward_level 1
        // tier.
        m_server.Collect.reward_info.Reverse();
        bj.CSGetActiveInfoRes res = GetCollectActivity();
        CollectionManager.Instance.NewActJudge(res);
        Assert.Equal(1, SaveManager.Instance.GetCollectActID());
        Assert.Equal(0, ItemManager.instance.getItemNumById(501));
        Assert.Equal(0, PlayerPrefs.GetInt("CollectReward1"));
        Assert.True(CollectionManager.Instance.InDropIDRange(602));
        Assert.False(CollectionManager.Instance.InDropIDRange(501));

        ItemManager.instance.SetItemNum(501, 40);
        GameObject canvas = Open("Collection/CollectionCanvas");
        Transform board = canvas.transform.Find("CollectionActivity");
        // The refresh event fills the board: the start date, the held count 40, each tier's reward
        // and cost texts, a lock on tier 4 and a disabled button on tier 3.
        vp_GlobalEvent<bj.CollectActiveInfo>.Send(EventName.REFRESH_COLLECTION_ACT, res.collect_info);
        Assert.Equal(HttpUtility.StrToDateTime(res.collect_info.start_time_stamp.ToString()).ToString("yyyy/MM/dd"), board.Find("TimeText").GetComponent<Text>().text.Substring(0, 10));
        Assert.Equal("40", board.Find("CollectText").GetComponent<Text>().text);
        Transform first = board.Find("AwardScroll/grid/Award1"), second = board.Find("AwardScroll/grid/Award2");
        Assert.Equal("5000金币", first.Find("InfoText").GetComponent<Text>().text);
        Assert.Equal("消耗勋章\n10个", first.Find("NumText").GetComponent<Text>().text);
        Assert.True(board.Find("AwardScroll/grid/Award4/Lock").gameObject.activeSelf);
        Assert.False(board.Find("AwardScroll/grid/Award3/ExchangeButton").GetComponent<Button>().interactable);

        // Exchanging tier 2 costs 30 of the 40 held, leaving 10. It adds 100 diamonds and lowers
        // the remaining prizes to 199. Pump waits on that text because the exchange is a server
        // round trip.
        int diamonds = PlayerDataManager.GetInstance().Diamonds;
        second.Find("ExchangeButton").GetComponent<Button>().onClick.Invoke();
        Pump(() => second.Find("RestNumText").GetComponent<Text>().text == "奖品剩余数量：199");
        Assert.Equal("兑换成功！", PopText());
        Assert.Equal(diamonds + 100, (int)PlayerDataManager.GetInstance().Diamonds);
        Assert.Equal(10, ItemManager.instance.getItemNumById(501));
        Assert.True(second.Find("Exchanged").gameObject.activeSelf);
        Assert.Equal("10", board.Find("CollectText").GetComponent<Text>().text);

        // A physical prize (type 9) opens the phone board and sends its tier for the player's details.
        m_server.Collect.reward_info.Find(t => t.reward_level == 5).is_unlocked = true;
        // With tier 5 unlocked on the server and 160 held, the exchange leaves 10, so tier 5 costs
        // 150.
        ItemManager.instance.SetItemNum(501, 160);
        vp_GlobalEvent<bj.CollectActiveInfo>.Send(EventName.REFRESH_COLLECTION_ACT, GetCollectActivity().collect_info);
        int phoneTier = 0;
        vp_GlobalCallback<int> phone = t => phoneTier = t;
        vp_GlobalEvent<int>.Register(EventName.PHONE_UPLOAD_COLLECTION, phone);
        // A completed exchange replaces CollectionManager's info object, so a new reference marks
        // the reply's arrival.
        bj.CollectActiveInfo before = CollectionManager.Instance.CollectActivityInfo;
        board.Find("AwardScroll/grid/Award5/ExchangeButton").GetComponent<Button>().onClick.Invoke();
        Pump(() => CollectionManager.Instance.CollectActivityInfo != before);
        vp_GlobalEvent<int>.Unregister(EventName.PHONE_UPLOAD_COLLECTION, phone);
        Assert.Equal("e_PhoneBoard(Clone)", PopUiManager.GetInstance().CurPop.name);
        Assert.True(phoneTier == 5 && ItemManager.instance.getItemNumById(501) == 10 && PlayerPrefs.GetInt("CollectReward5") == 1);

        // With no prizes left for tier 1, the exchange fails with a popup. After the server's
        // activity id changes, the client shows a data-error popup and replaces its activity info.
        m_server.Collect.reward_info.Find(t => t.reward_level == 1).surplus_award_people = 0;
        first.Find("ExchangeButton").GetComponent<Button>().onClick.Invoke();
        Pump(() => PopText() == "兑换失败\n\n本期奖励已兑完");
        m_server.CollectActiveId = 2;
        m_server.Collect.reward_info.Find(t => t.reward_level == 1).surplus_award_people = 5;
        bj.CollectActiveInfo shown = CollectionManager.Instance.CollectActivityInfo;
        first.Find("ExchangeButton").GetComponent<Button>().onClick.Invoke();
        Pump(() => PopText() == "数据异常，无法参与活动" && CollectionManager.Instance.CollectActivityInfo != shown);
    }

    [Fact]
    public void N5_ServerAddressesPointAtThisMachineAndDataRoundTrips()
    {
        // The addresses come from the build settings and point at this machine, where GameServer
        // listens.
        Assert.Equal("http://127.0.0.1:8100/bj", ServerAdress.PVPAddress);
        Assert.Equal("http://127.0.0.1:9300/xlfps", ServerAdress.TimeServerAddress);
        Assert.Equal("http://127.0.0.1:9080/", ServerAdress.EndlessMarchAddress);
        string setting = FunctionSwitch.SERVER_ADDRESS;
        bool debug = FunctionSwitch.m_isDebug;
        try
        {
            // With the address setting empty and debug off, AllAddress is chosen again each time
            // it is set to null. The second choice differs from the first, and the third equals
            // the first.
            FunctionSwitch.SERVER_ADDRESS = "";
            FunctionSwitch.m_isDebug = false;
            string first = ServerAdress.AllAddress;
            ServerAdress.AllAddress = null;
            string second = ServerAdress.AllAddress;
            ServerAdress.AllAddress = null;
            Assert.NotEqual(first, second);
            Assert.Equal(first, ServerAdress.AllAddress);
        }
        finally { FunctionSwitch.SERVER_ADDRESS = setting; FunctionSwitch.m_isDebug = debug; }

        // DataEncrypt gives bytes that differ from the plain UTF-8, and DataDecode restores them.
        // Uncompress reverses Ionic.Zlib's ZlibStream compression.
        byte[] sealedText = ServerAdress.DataEncrypt("玩家 data 123");
        Assert.NotEqual(System.Text.Encoding.UTF8.GetBytes("玩家 data 123"), sealedText);
        Assert.Equal("玩家 data 123", System.Text.Encoding.UTF8.GetString(ServerAdress.DataDecode(sealedText)));
        byte[] plain = System.Text.Encoding.UTF8.GetBytes(new string('x', 300));
        Assert.Equal(plain, ServerAdress.Uncompress(Ionic.Zlib.ZlibStream.CompressBuffer(plain)));
    }

    [Fact]
    public void N6_ServerTimeIsReadFromTheTimeServer()
    {
        m_server.Clock = new DateTime(2026, 2, 28, 23, 59, 58);
        object text = "unset";
        // HttpRequestTime hands the time text to its callback. The raw BestHTTP request from
        // GetTimeHttp, sent directly, returns the same text.
        HttpUtility.Instance.HttpRequestTime((int)HttpUtility.HttpFunctionType.HFT_TIME, false, true, t => text = t);
        BestHTTP.HTTPResponse response = null;
        BestHTTP.HTTPRequest request = HttpUtility.Instance.GetTimeHttp();
        request.Callback = (req, res) => response = res;
        request.Send();
        Pump(() => (string)text != "unset" && response != null);
        Assert.Equal(m_server.Clock, HttpUtility.StrToDateTime((string)text));
        Assert.Equal(m_server.Clock, HttpUtility.StrToDateTime(response.DataAsText));
        // StrToDateTime reads a GameServer.ToStamp value back to the same time, and it returns
        // DateTime.MinValue for text it cannot parse.
        Assert.Equal(new DateTime(2026, 1, 1, 0, 0, 0), HttpUtility.StrToDateTime(GameServer.ToStamp(new DateTime(2026, 1, 1)).ToString()));
        Assert.Equal(DateTime.MinValue, HttpUtility.StrToDateTime("not a time"));
        // With the server stopped, the callback receives null instead of a time text.
        m_server.Stop();
        text = "unset";
        HttpUtility.Instance.HttpRequestTime((int)HttpUtility.HttpFunctionType.HFT_TIME, false, true, t => text = t);
        Pump(() => (string)text != "unset");
        Assert.Null(text);
    }
}

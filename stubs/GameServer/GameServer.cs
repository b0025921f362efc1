// A plain stand-in of the game's server, for runs and tests on this machine. It listens on
// 127.0.0.1 at the ports ServerAdress composes: POST :8100/bj?cmd=<id> with a bj request's protobuf
// bytes answers 200 with the response's protobuf bytes (400 for an unknown command or unreadable
// body); :9300/xlfps answers the server clock as text in HttpUtility.TIME_FORMAT. Every answer
// comes from the request and the state below, which tests may read and set (lock SyncRoot while
// the server runs). One server at a time: the ports are fixed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using bj;
using Network;

public class GameServer : IDisposable
{
    public const string HOST = "127.0.0.1";
    public const int BJ_PORT = 8100;
    public const int TIME_PORT = 9300;

    //返回码
    public const int RET_OK = 0;
    public const int RET_PARAM = 1;             //a request field out of range
    public const int RET_SENSITIVE_NAME = 3;    //the name holds a sensitive word
    public const int RET_NO_ACTIVE = 4;         //no activity of the asked type
    public const int RET_DATA_ABNORMAL = 5;     //counts or ids that do not match the server's
    public const int RET_NOT_MATCHED = 6;       //enter fight without a match
    public const int RET_REWARD_GONE = 8;       //the tier has no rewards left

    public class Role
    {
        public uint Uid;
        public string Name;
    }

    public readonly object SyncRoot = new object();

    /// <summary>The server clock: the machine's clock unless set.</summary>
    public DateTime? Clock;
    public DateTime Now { get { return Clock ?? DateTime.Now; } }

    /// <summary>The command ids received, in order.</summary>
    public List<uint> Commands = new List<uint>();

    //1003, 1017
    public Dictionary<uint, Role> Roles = new Dictionary<uint, Role>();
    public uint NextUid = 10001;
    public List<string> SensitiveWords = new List<string> { "admin", "fuck", "shit", "官方", "客服", "傻逼" };

    //1009, 1011: match type (PVP_mode id) -> ai_data_type of the opponents
    public Dictionary<int, int> AiDataTypes = new Dictionary<int, int> { { 1, 1 }, { 2, 2 }, { 3, 2 } };
    public int OpponentCount = 5;
    public List<string> AiNames = new List<string> { "孤狼", "Ghost", "夜鹰", "Viper", "老兵", "Falcon", "铁血", "Shadow" };
    public bool MatchPending;

    //1019, 1021, 1027
    public int CollectActiveType = (int)EnmActiveType.EnmActiveCollect;
    public int CollectActiveId = 1;
    public CollectActiveInfo Collect;

    private HttpListener m_listener;
    private Thread m_thread;
    private System.Random m_random = new System.Random(1);
    private static readonly uint[] WEAPONS = { 1101, 1106, 1207, 1301 };

    public GameServer()
    {
        Collect = NewCollectActivity(Now.Date.AddDays(-1), 15);
    }

    public static GameServer Start()
    {
        GameServer server = new GameServer();
        server.m_listener = new HttpListener();
        server.m_listener.Prefixes.Add("http://" + HOST + ":" + BJ_PORT + "/");
        server.m_listener.Prefixes.Add("http://" + HOST + ":" + TIME_PORT + "/");
        server.m_listener.Start();
        server.m_thread = new Thread(server.Serve) { IsBackground = true, Name = "GameServer" };
        server.m_thread.Start();
        return server;
    }

    public void Stop()
    {
        if (m_listener == null) return;
        m_listener.Close();
        m_thread.Join(2000);
        m_listener = null;
    }

    public void Dispose()
    {
        Stop();
    }

    public static void Main(string[] args)
    {
        using (GameServer server = Start())
        {
            Console.WriteLine("Game server stand-in on http://" + HOST + ":" + BJ_PORT + "/bj and http://" + HOST + ":" + TIME_PORT + "/xlfps");
            Thread.Sleep(Timeout.Infinite);
        }
    }

    public static uint ToStamp(DateTime _time)
    {
        return (uint)new DateTimeOffset(_time).ToUnixTimeSeconds();
    }

    /// <summary>
    /// A collect activity from start for the given days: five tiers, the later ones still locked.
    /// </summary>
    public static CollectActiveInfo NewCollectActivity(DateTime _start, int _days)
    {
        CollectActiveInfo info = new CollectActiveInfo();
        info.start_time_stamp = ToStamp(_start);
        info.end_time_stamp = ToStamp(_start.AddDays(_days).AddSeconds(-1));
        info.rule = "活动期间通关关卡有几率掉落勋章，集齐数量即可兑换对应奖励，每档奖励每人限兑一次，数量有限，先到先得。";
        info.collect_goods_id = 501;
        info.all_goods_id.AddRange(new int[] { 601, 602, 603 });
        int[] consume = { 10, 30, 60, 100, 150 };
        int[] people = { 500, 200, 50, 10, 1 };
        GoodsInfo[] rewards =
        {
            new GoodsInfo { type = 0, id = 101, num = 5000 },
            new GoodsInfo { type = 1, id = 102, num = 100 },
            new GoodsInfo { type = 2, id = 401, num = 10 },
            new GoodsInfo { type = 2, id = 402, num = 10 },
            new GoodsInfo { type = 9, id = 901, num = 1 },
        };
        string[] names = { "5000金币", "100钻石", "手雷x10", "火箭弹x10", "手机一部" };
        for (int i = 0; i < consume.Length; i++)
        {
            CollectRewardInfo tier = new CollectRewardInfo();
            tier.reward_level = i + 1;
            tier.consume_collect_num = consume[i];
            tier.surplus_award_people = people[i];
            tier.is_unlocked = i < 3;
            tier.reward_descripe = names[i];
            tier.reward_descripe2 = "消耗勋章&" + consume[i] + "个";
            tier.unlocal_descripe = "活动第" + (i * 3 + 1) + "天解锁";
            tier.pic_id = "item/item_" + rewards[i].id;
            tier.rewards.Add(rewards[i]);
            info.reward_info.Add(tier);
        }
        return info;
    }

    private void Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = m_listener.GetContext();
            }
            catch (Exception)
            {
                return;
            }
            try
            {
                Handle(context);
            }
            catch (Exception e)
            {
                // The listener may have answered already (411 for a POST without a length).
                try { Reply(context, 500, Encoding.UTF8.GetBytes(e.Message)); } catch (Exception) { }
            }
        }
    }

    private void Handle(HttpListenerContext context)
    {
        int port = context.Request.LocalEndPoint.Port;
        string path = context.Request.Url.AbsolutePath.TrimEnd('/');
        if (port == TIME_PORT && path == "/xlfps")
        {
            string text;
            lock (SyncRoot) text = Now.ToString(HttpUtility.TIME_FORMAT, CultureInfo.InvariantCulture);
            Reply(context, 200, Encoding.UTF8.GetBytes(text));
            return;
        }
        uint cmd;
        if (port != BJ_PORT || path != "/bj" || context.Request.HttpMethod != "POST")
        {
            Reply(context, 404, new byte[0]);
            return;
        }
        if (!uint.TryParse(context.Request.QueryString["cmd"], out cmd))
        {
            Reply(context, 400, new byte[0]);
            return;
        }
        MemoryStream body = new MemoryStream();
        context.Request.InputStream.CopyTo(body);
        object res;
        lock (SyncRoot)
        {
            Commands.Add(cmd);
            res = Answer(cmd, body.ToArray());
        }
        if (res == null)
            Reply(context, 400, new byte[0]);
        else
            Reply(context, 200, PackCodec.Serialize(res));
    }

    private static void Reply(HttpListenerContext context, int status, byte[] data)
    {
        context.Response.StatusCode = status;
        context.Response.ContentLength64 = data.Length;
        context.Response.OutputStream.Write(data, 0, data.Length);
        context.Response.Close();
    }

    /// <summary>The response to a command, or null for an unknown command or unreadable body.</summary>
    private object Answer(uint cmd, byte[] body)
    {
        switch (cmd)
        {
            case 1003: { CSCreateRoleReq req = PackCodec.Deserialize<CSCreateRoleReq>(body); return req == null ? null : CreateRole(req); }
            case 1009: { CSMatchReq req = PackCodec.Deserialize<CSMatchReq>(body); return req == null ? null : Match(req); }
            case 1011: { CSEnterFightReq req = PackCodec.Deserialize<CSEnterFightReq>(body); return req == null ? null : EnterFight(); }
            case 1015: { GetServerTimeReq req = PackCodec.Deserialize<GetServerTimeReq>(body); return req == null ? null : new GetServerTimeRes { server_time = ToStamp(Now) }; }
            case 1017: { UploadRoleReq req = PackCodec.Deserialize<UploadRoleReq>(body); return req == null ? null : UploadRole(req); }
            case 1019: { CSGetActiveInfoReq req = PackCodec.Deserialize<CSGetActiveInfoReq>(body); return req == null ? null : ActiveInfo(req); }
            case 1021: { CSCollectExchangeReq req = PackCodec.Deserialize<CSCollectExchangeReq>(body); return req == null ? null : CollectExchange(req); }
            case 1027: { CSActiveControlReq req = PackCodec.Deserialize<CSActiveControlReq>(body); return req == null ? null : ActiveControl(); }
        }
        return null;
    }

    private CSCreateRoleRes CreateRole(CSCreateRoleReq req)
    {
        string name = req.Name == null ? "" : req.Name.Trim();
        if (name.Length == 0)
            return new CSCreateRoleRes { RetCode = RET_PARAM };
        foreach (string word in SensitiveWords)
        {
            if (name.IndexOf(word, StringComparison.OrdinalIgnoreCase) >= 0)
                return new CSCreateRoleRes { RetCode = RET_SENSITIVE_NAME };
        }
        Role role = new Role { Uid = NextUid++, Name = name };
        Roles[role.Uid] = role;
        return new CSCreateRoleRes { RetCode = RET_OK, RoleData = new RoleInfo { Uid = role.Uid } };
    }

    private UploadRoleRes UploadRole(UploadRoleReq req)
    {
        CheatInfo c = req.cheat_info;
        if (c == null)
            return new UploadRoleRes { RetCode = RET_PARAM };
        // A total past int's range is a negative count that went through uint.
        if (c.gold > int.MaxValue || c.diamonds > int.MaxValue || c.consume_gold > int.MaxValue || c.consume_diamond > int.MaxValue)
            return new UploadRoleRes { RetCode = RET_DATA_ABNORMAL };
        return new UploadRoleRes { RetCode = RET_OK };
    }

    private CSMatchRes Match(CSMatchReq req)
    {
        int aiDataType;
        if (!AiDataTypes.TryGetValue(req.match_type, out aiDataType))
            return new CSMatchRes { RetCode = RET_PARAM };
        CSMatchRes res = new CSMatchRes { RetCode = RET_OK, ai_data_type = aiDataType };
        List<string> names = new List<string>(AiNames);
        for (int i = 0; i < OpponentCount; i++)
        {
            string name = names.Count > 0 ? names[m_random.Next(names.Count)] : "AI" + (i + 1);
            names.Remove(name);
            uint score = (uint)m_random.Next(800, 1600);
            uint level = (uint)m_random.Next(1, 31);
            uint enemyId = (uint)(301 + i % 5);
            uint aiId = (uint)(1 + i % 3);
            uint grenades = (uint)m_random.Next(0, 4);
            uint rpgs = (uint)m_random.Next(0, 3);
            if (aiDataType == 1)
            {
                res.num_ai_data_list.Add(new NumAiData
                {
                    name = name, score = score, level = level, enemy_ID = enemyId, ai_ID = aiId, grenade_count = grenades, rpg_count = rpgs,
                    hp = (uint)m_random.Next(800, 1501), defend = (uint)m_random.Next(10, 61),
                    main_weapon = new NumWeaponInfo { id = WEAPONS[m_random.Next(WEAPONS.Length)], hurt = (uint)m_random.Next(20, 81) },
                });
            }
            else
            {
                res.coe_ai_data_list.Add(new CoeAiData
                {
                    name = name, score = score, level = level, enemy_ID = enemyId, ai_ID = aiId, grenade_count = grenades, rpg_count = rpgs,
                    hp_coe = Coe(), defend_coe = Coe(),
                    main_weapon = new CoeWeaponInfo { id = WEAPONS[m_random.Next(WEAPONS.Length)], hurt_coe = Coe() },
                    deputy_weapon = new CoeWeaponInfo { id = WEAPONS[m_random.Next(WEAPONS.Length)], hurt_coe = Coe() },
                });
            }
        }
        MatchPending = true;
        return res;
    }

    //0.80 .. 1.20
    private float Coe()
    {
        return m_random.Next(80, 121) / 100f;
    }

    private CSEnterFightRes EnterFight()
    {
        if (!MatchPending)
            return new CSEnterFightRes { RetCode = RET_NOT_MATCHED };
        MatchPending = false;
        return new CSEnterFightRes { RetCode = RET_OK };
    }

    private bool CollectOpen()
    {
        uint now = ToStamp(Now);
        return Collect != null && Collect.start_time_stamp <= now && now <= Collect.end_time_stamp;
    }

    private CSGetActiveInfoRes ActiveInfo(CSGetActiveInfoReq req)
    {
        if (req.active_type != CollectActiveType || Collect == null)
            return new CSGetActiveInfoRes { RetCode = RET_NO_ACTIVE };
        return new CSGetActiveInfoRes { RetCode = RET_OK, newest_active_id = CollectActiveId, collect_info = Collect };
    }

    /// <summary>
    /// 5 when the request does not match what the server holds (another activity, outside its
    /// time, an unknown or locked tier, too few collected goods, negative diamonds); 8 when the
    /// tier has no rewards left; else one reward of the tier is taken.
    /// </summary>
    private CSCollectExchangeRes CollectExchange(CSCollectExchangeReq req)
    {
        if (!CollectOpen() || req.active_id != CollectActiveId || req.diamond_num < 0)
            return new CSCollectExchangeRes { RetCode = RET_DATA_ABNORMAL };
        CollectRewardInfo tier = Collect.reward_info.Find(t => t.reward_level == req.reward_level);
        if (tier == null || !tier.is_unlocked || req.cur_collect_num < tier.consume_collect_num)
            return new CSCollectExchangeRes { RetCode = RET_DATA_ABNORMAL };
        if (tier.surplus_award_people <= 0)
            return new CSCollectExchangeRes { RetCode = RET_REWARD_GONE };
        tier.surplus_award_people--;
        return new CSCollectExchangeRes { RetCode = RET_OK };
    }

    private CSActiveControlRes ActiveControl()
    {
        CSActiveControlRes res = new CSActiveControlRes { RetCode = RET_OK };
        if (Collect != null)
        {
            res.active_list.Add(new ActiveControlInfo
            {
                active_type = CollectActiveType,
                start_time_stamp = Collect.start_time_stamp,
                end_time_stamp = Collect.end_time_stamp,
                is_open = CollectOpen(),
            });
        }
        return res;
    }
}

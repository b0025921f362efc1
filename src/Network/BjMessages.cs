/*
 * Declares the protobuf contracts for the game server's commands, with a request class and a
 * response class for each command. Every Res class starts with RetCode at field 1. PackCodec
 * writes a request by its runtime type and reads a response into the class the caller names, so
 * the field numbers, not the member names, must match the server. A match answer carries one of
 * two opponent lists, chosen by ai_data_type. The collect activity's info nests reward tiers, and
 * each tier nests goods.
 */
using System.Collections.Generic;
using ProtoBuf;

// The messages of the game server's bj commands, in protobuf form. Each request travels with its
// command id (see HttpUtility); the comment over each pair names it.
namespace bj
{
    public enum EnmActiveType
    {
        /// <summary>
        /// The value is set to 1 by hand instead of the default 0. Int fields such as active_type
        /// hold the bare number, so that number is what counts.
        /// </summary>
        EnmActiveCollect = 1,
    }

    //1017 上传角色数据
    [ProtoContract]
    public class CheatInfo
    {
        /// <summary>
        /// These counts are uint. A caller that holds them as int must keep them non-negative
        /// before the cast, or -1 arrives as 4294967295.
        /// </summary>
        [ProtoMember(1)] public uint gold;
        [ProtoMember(2)] public uint diamonds;
        [ProtoMember(3)] public uint consume_gold;
        [ProtoMember(4)] public uint consume_diamond;
    }

    [ProtoContract]
    public class UploadRoleReq
    {
        /// <summary>
        /// protobuf-net leaves a null cheat_info out of the bytes, so the request is sent with an
        /// empty body.
        /// </summary>
        [ProtoMember(1)] public CheatInfo cheat_info;
    }

    [ProtoContract]
    public class UploadRoleRes
    {
        [ProtoMember(1)] public int RetCode;
    }

    //1003 创建角色
    [ProtoContract]
    public class CSCreateRoleReq
    {
        [ProtoMember(1)] public string Name;
    }

    [ProtoContract]
    public class RoleInfo
    {
        [ProtoMember(1)] public uint Uid;
    }

    [ProtoContract]
    public class CSCreateRoleRes
    {
        [ProtoMember(1)] public int RetCode;
        /// <summary>
        /// Check RetCode before reading RoleData. It stays null when the answer has no field 2.
        /// </summary>
        [ProtoMember(2)] public RoleInfo RoleData;
    }

    //1009 匹配
    [ProtoContract]
    public class CSMatchReq
    {
        [ProtoMember(1)] public int match_type;
    }

    [ProtoContract]
    public class NumWeaponInfo
    {
        [ProtoMember(1)] public uint id;
        [ProtoMember(2)] public uint hurt;
    }

    [ProtoContract]
    public class CoeWeaponInfo
    {
        [ProtoMember(1)] public uint id;
        /// <summary>
        /// This is a float multiplier, while NumWeaponInfo.hurt is an absolute uint.
        /// </summary>
        [ProtoMember(2)] public float hurt_coe;
    }

    //数值型对手: hp, defend and hurt are absolute values
    [ProtoContract]
    public class NumAiData
    {
        [ProtoMember(1)] public string name;
        [ProtoMember(2)] public uint score;
        [ProtoMember(3)] public uint hp;
        [ProtoMember(4)] public uint level;
        [ProtoMember(5)] public uint defend;
        [ProtoMember(6)] public uint enemy_ID;
        [ProtoMember(7)] public uint ai_ID;
        [ProtoMember(8)] public uint grenade_count;
        [ProtoMember(9)] public uint rpg_count;
        [ProtoMember(10)] public NumWeaponInfo main_weapon;
    }

    //系数型对手: hp, defend and hurt are coefficients
    [ProtoContract]
    public class CoeAiData
    {
        [ProtoMember(1)] public string name;
        [ProtoMember(2)] public uint score;
        [ProtoMember(3)] public float hp_coe;
        [ProtoMember(4)] public uint level;
        [ProtoMember(5)] public float defend_coe;
        [ProtoMember(6)] public uint enemy_ID;
        [ProtoMember(7)] public uint ai_ID;
        [ProtoMember(8)] public uint grenade_count;
        [ProtoMember(9)] public uint rpg_count;
        [ProtoMember(10)] public CoeWeaponInfo main_weapon;
        /// <summary>
        /// Only the coefficient form has a field 11. NumAiData carries just a main weapon.
        /// </summary>
        [ProtoMember(11)] public CoeWeaponInfo deputy_weapon;
    }

    [ProtoContract]
    public class CSMatchRes
    {
        [ProtoMember(1)] public int RetCode;
        //1: num_ai_data_list, 2: coe_ai_data_list
        [ProtoMember(2)] public int ai_data_type;
        /// <summary>
        /// Both lists start out empty, so a list missing from the answer reads back as an empty
        /// list, not null. Read the list that ai_data_type names.
        /// </summary>
        [ProtoMember(3)] public List<NumAiData> num_ai_data_list = new List<NumAiData>();
        [ProtoMember(4)] public List<CoeAiData> coe_ai_data_list = new List<CoeAiData>();
    }

    //1011 进入战斗
    [ProtoContract]
    public class CSEnterFightReq
    {
    }

    [ProtoContract]
    public class CSEnterFightRes
    {
        [ProtoMember(1)] public int RetCode;
    }

    //1015 服务器时间
    [ProtoContract]
    public class GetServerTimeReq
    {
    }

    [ProtoContract]
    public class GetServerTimeRes
    {
        [ProtoMember(1)] public int RetCode;
        //unix time stamp, seconds
        [ProtoMember(2)] public uint server_time;
    }

    //1019 活动信息
    [ProtoContract]
    public class CSGetActiveInfoReq
    {
        [ProtoMember(1)] public int active_type;
    }

    [ProtoContract]
    public class GoodsInfo
    {
        //GameDefine.EN_ObjectType, 9 实物
        [ProtoMember(1)] public int type;
        [ProtoMember(2)] public int id;
        [ProtoMember(3)] public int num;
    }

    [ProtoContract]
    public class CollectRewardInfo
    {
        [ProtoMember(1)] public int reward_level;
        [ProtoMember(2)] public int consume_collect_num;
        [ProtoMember(3)] public int surplus_award_people;
        [ProtoMember(4)] public bool is_unlocked;
        [ProtoMember(5)] public string reward_descripe;
        [ProtoMember(6)] public string reward_descripe2;
        [ProtoMember(7)] public string unlocal_descripe;
        [ProtoMember(8)] public string pic_id;
        /// <summary>
        /// An answer with no goods for a tier leaves this list empty, not null.
        /// </summary>
        [ProtoMember(9)] public List<GoodsInfo> rewards = new List<GoodsInfo>();
    }

    [ProtoContract]
    public class CollectActiveInfo
    {
        //unix time stamps, seconds
        [ProtoMember(1)] public uint start_time_stamp;
        [ProtoMember(2)] public uint end_time_stamp;
        [ProtoMember(3)] public string rule;
        [ProtoMember(4)] public int collect_goods_id;
        [ProtoMember(5)] public List<int> all_goods_id = new List<int>();
        /// <summary>
        /// This list starts out empty too, so an activity with no tiers is read as zero entries.
        /// </summary>
        [ProtoMember(6)] public List<CollectRewardInfo> reward_info = new List<CollectRewardInfo>();
    }

    [ProtoContract]
    public class CSGetActiveInfoRes
    {
        [ProtoMember(1)] public int RetCode;
        [ProtoMember(2)] public int newest_active_id;
        /// <summary>
        /// This field is null when the answer has no field 3, for example on a non-zero RetCode.
        /// </summary>
        [ProtoMember(3)] public CollectActiveInfo collect_info;
    }

    //1021 收集兑换
    [ProtoContract]
    public class CSCollectExchangeReq
    {
        [ProtoMember(1)] public int active_id;
        [ProtoMember(2)] public int reward_level;
        [ProtoMember(3)] public int cur_collect_num;
        /// <summary>
        /// All four numbers are plain ints, so negative values go onto the wire as they are.
        /// </summary>
        [ProtoMember(4)] public int diamond_num;
    }

    [ProtoContract]
    public class CSCollectExchangeRes
    {
        [ProtoMember(1)] public int RetCode;
    }

    //1027 活动开关
    [ProtoContract]
    public class CSActiveControlReq
    {
    }

    [ProtoContract]
    public class ActiveControlInfo
    {
        [ProtoMember(1)] public int active_type;
        [ProtoMember(2)] public uint start_time_stamp;
        [ProtoMember(3)] public uint end_time_stamp;
        /// <summary>
        /// When the answer leaves is_open out, it reads as false and the activity counts as closed.
        /// </summary>
        [ProtoMember(4)] public bool is_open;
    }

    [ProtoContract]
    public class CSActiveControlRes
    {
        [ProtoMember(1)] public int RetCode;
        /// <summary>
        /// The list is empty when the server lists no activities, so a loop over it does nothing.
        /// </summary>
        [ProtoMember(2)] public List<ActiveControlInfo> active_list = new List<ActiveControlInfo>();
    }

    //PVP排行
    [ProtoContract]
    public class RankInfo
    {
        [ProtoMember(1)] public string name;
        [ProtoMember(2)] public int score;
        /// <summary>
        /// This rank comes from the server. It is separate from the order of the list it arrives
        /// in.
        /// </summary>
        [ProtoMember(3)] public int rank;
    }
}

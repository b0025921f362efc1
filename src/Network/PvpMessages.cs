using System.Collections.Generic;
using ProtoBuf;

// The pvp messages PVPData keeps; BattleUtil reads the client's guns.
namespace pvp
{
    [ProtoContract]
    public class UserInfo
    {
    }

    [ProtoContract]
    public class ClientInfo
    {
        [ProtoMember(1)]
        public List<GunInfo> guninfo = new List<GunInfo>();
    }

    //异步PVP中一把枪的伤害, by wpn_type
    [ProtoContract]
    public class GunInfo
    {
        [ProtoMember(1)]
        public int type;
        [ProtoMember(2)]
        public int damage;
    }
}

using ProtoBuf;

// The pvp messages PVPData keeps; it reads none of their fields.
namespace pvp
{
    [ProtoContract]
    public class UserInfo
    {
    }

    [ProtoContract]
    public class ClientInfo
    {
    }
}

/*
 * Enumerates the access levels a trader account can carry, from full access down to closing. The
 * values are numbered from 1, so the enum default of 0 names none of them.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCHTraderAccountAccessRights
    {
        [global::ProtoBuf.ProtoEnum(Name = @"FullAccess")]
        FullAccess = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"CloseOnly")]
        CloseOnly = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"NoTrading")]
        NoTrading = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"NoLogin")]
        NoLogin = 4,
        [global::ProtoBuf.ProtoEnum(Name = @"ReadOnly")]
        ReadOnly = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"Closing")]
        Closing = 6
    }
}

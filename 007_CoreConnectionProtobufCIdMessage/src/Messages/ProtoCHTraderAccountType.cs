/*
 * Lists the trader account kinds, hedged, netted and spread betting, as values 1 to 3.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCHTraderAccountType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"HEDGED")]
        HEDGED = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"NETTED")]
        NETTED = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"SPREAD_BETTING")]
        SPREAD_BETTING = 3
    }
}

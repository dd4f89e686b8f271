/*
 * Names the change that a trader account update event reports: added, removed, modified, or
 * balance updated.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCHTraderAccountUpdateAction
    {
        [global::ProtoBuf.ProtoEnum(Name = @"Added")]
        Added = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"Removed")]
        Removed = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"Modified")]
        Modified = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"BalanceUpdated")]
        BalanceUpdated = 4
    }
}

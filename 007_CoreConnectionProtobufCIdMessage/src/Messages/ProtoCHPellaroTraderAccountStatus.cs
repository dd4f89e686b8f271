/*
 * Lists the states that ProtoCHPellaroTraderAccount.AccountStatus can hold, numbered 1 to 3. There
 * is no 0 member, so the 0 an absent AccountStatus reads as falls outside these names.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCHPellaroTraderAccountStatus
    {
        [global::ProtoBuf.ProtoEnum(Name = @"ProtoCHPellaroTraderAccountCreated")]
        ProtoCHPellaroTraderAccountCreated = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"ProtoCHPellaroTraderAccountActive")]
        ProtoCHPellaroTraderAccountActive = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"ProtoCHPellaroTraderAccountArchived")]
        ProtoCHPellaroTraderAccountArchived = 3
    }
}

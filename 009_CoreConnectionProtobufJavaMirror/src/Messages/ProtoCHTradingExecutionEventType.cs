/*
 * Lists two execution event kinds, Deal as 1 and DepositWithdrawal as 2, with no member at 0.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCHTradingExecutionEventType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"Deal")]
        Deal = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"DepositWithdrawal")]
        DepositWithdrawal = 2
    }
}

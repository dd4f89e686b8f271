/*
 * Lists the kinds of execution change as a protobuf enum. Numbering starts at 2 with no 0 or 1
 * member, so default(ProtoExecutionType) matches no name.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Kind of change an execution event reports.
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public enum ProtoExecutionType
    {
        [ProtoBuf.ProtoEnum(Name = @"ORDER_ACCEPTED")]
        OrderAccepted = 2,
        [ProtoBuf.ProtoEnum(Name = @"ORDER_FILLED")]
        OrderFilled = 3,
        [ProtoBuf.ProtoEnum(Name = @"ORDER_REPLACED")]
        OrderReplaced = 4,
        [ProtoBuf.ProtoEnum(Name = @"ORDER_CANCELLED")]
        OrderCancelled = 5,
        [ProtoBuf.ProtoEnum(Name = @"ORDER_EXPIRED")]
        OrderExpired = 6,
        [ProtoBuf.ProtoEnum(Name = @"ORDER_REJECTED")]
        OrderRejected = 7,
        /// <summary>
        /// The C# name differs from the schema name ORDER_CANCEL_REJECTED. Binary messages carry
        /// only the number 8, so renaming either side does not change the wire.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name = @"ORDER_CANCEL_REJECTED")]
        OrderCancelReject = 8,
        [ProtoBuf.ProtoEnum(Name = @"SWAP")]
        Swap = 9,
        [ProtoBuf.ProtoEnum(Name = @"DEPOSIT_WITHDRAW")]
        DepositWithdraw = 10,
        [ProtoBuf.ProtoEnum(Name = @"ORDER_PARTIAL_FILL")]
        OrderPartialFill = 11,
        [ProtoBuf.ProtoEnum(Name = @"BONUS_DEPOSIT_WITHDRAW")]
        BonusDepositWithdraw = 12,
        [ProtoBuf.ProtoEnum(Name = @"ORDER_PENDING_EXPIRED")]
        OrderPendingExpired = 13,
        [ProtoBuf.ProtoEnum(Name = @"ORDER_REPLACE_REJECTED")]
        OrderReplaceRejected = 14,
        /// <summary>
        /// A new member needs a new number; reusing one would make old messages read as the new
        /// kind.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name = @"CLOSE_POSITION")]
        ClosePosition = 15
    }
}

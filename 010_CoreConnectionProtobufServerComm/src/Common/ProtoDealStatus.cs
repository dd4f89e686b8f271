/*
 * Lists the deal states as a protobuf enum. Binary messages carry only the numbers, so changing a
 * number breaks messages written with the old one, while the ProtoEnum names give the schema
 * names.
 */
namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// State of a deal on the trading server.
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public enum ProtoDealStatus
    {
        /// <summary>
        /// No member is 0, so default(ProtoDealStatus) holds a value that matches no name.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name = @"DEAL_STATUS_NEW")]
        New = 1,
        [ProtoBuf.ProtoEnum(Name = @"DEAL_STATUS_OPEN")]
        Open = 2,
        [ProtoBuf.ProtoEnum(Name = @"DEAL_STATUS_FILLED")]
        Filled = 3,
        [ProtoBuf.ProtoEnum(Name = @"DEAL_STATUS_CLOSED")]
        Closed = 4,
        [ProtoBuf.ProtoEnum(Name = @"DEAL_STATUS_TRIGGERED")]
        Triggered = 5,
        [ProtoBuf.ProtoEnum(Name = @"DEAL_STATUS_MISSED")]
        Missed = 6,
        [ProtoBuf.ProtoEnum(Name = @"DEAL_STATUS_NON_EXECUTED")]
        NonExecuted = 7
    }
}

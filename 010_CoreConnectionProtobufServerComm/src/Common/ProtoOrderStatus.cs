namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// State of an order on the trading server.
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public enum ProtoOrderStatus
    {
        [ProtoBuf.ProtoEnum(Name = @"ORDER_STATUS_ACCEPTED")]
        Accepted = 1,
        [ProtoBuf.ProtoEnum(Name = @"ORDER_STATUS_CREATED")]
        Created = 2,
        [ProtoBuf.ProtoEnum(Name = @"ORDER_STATUS_CANCELLED")]
        Cancelled = 3,
        [ProtoBuf.ProtoEnum(Name = @"ORDER_STATUS_RESERVED")]
        Reserved = 4
    }
}

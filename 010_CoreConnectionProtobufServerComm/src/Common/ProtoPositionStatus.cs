namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// State of a position on the trading server.
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public enum ProtoPositionStatus
    {
        [ProtoBuf.ProtoEnum(Name = @"POSITION_STATUS_OPEN")]
        Opened = 1,
        [ProtoBuf.ProtoEnum(Name = @"POSITION_STATUS_CLOSED")]
        Closed = 2,
        [ProtoBuf.ProtoEnum(Name = @"POSITION_STATUS_CREATED")]
        Created = 3,
        [ProtoBuf.ProtoEnum(Name = @"POSITION_STATUS_ERROR")]
        Error = 4
    }
}

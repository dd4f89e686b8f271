namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// What caused a deal: the trader's order or a protection level.
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public enum ProtoDealType
    {
        [ProtoBuf.ProtoEnum(Name = @"DEAL_TYPE_REGULAR")]
        Regular = 1,
        [ProtoBuf.ProtoEnum(Name = @"DEAL_TYPE_STOPLOSS")]
        Stoploss = 2,
        [ProtoBuf.ProtoEnum(Name = @"DEAL_TYPE_TAKEPROFIT")]
        Takeprofit = 3,
        [ProtoBuf.ProtoEnum(Name = @"DEAL_TYPE_STOP_OUT")]
        StopOut = 4
    }
}

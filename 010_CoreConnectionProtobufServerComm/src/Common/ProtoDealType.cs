namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// What made a deal: a buy or sell by the trader, or a protection level.
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public enum ProtoDealType
    {
        [ProtoBuf.ProtoEnum(Name = @"DEAL_TYPE_BUY")]
        Buy = 1,
        [ProtoBuf.ProtoEnum(Name = @"DEAL_TYPE_SELL")]
        Sell = 2,
        [ProtoBuf.ProtoEnum(Name = @"DEAL_TYPE_STOPLOSS")]
        Stoploss = 3,
        [ProtoBuf.ProtoEnum(Name = @"DEAL_TYPE_TAKEPROFIT")]
        Takeprofit = 4
    }
}

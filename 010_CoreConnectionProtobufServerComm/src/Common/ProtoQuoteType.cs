namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The quote side a tick data request asks for.
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public enum ProtoQuoteType
    {
        [ProtoBuf.ProtoEnum(Name = @"BID")]
        Bid = 1,
        [ProtoBuf.ProtoEnum(Name = @"ASK")]
        Ask = 2
    }
}

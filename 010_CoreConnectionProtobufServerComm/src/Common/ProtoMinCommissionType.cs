namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Asset in which the minimal commission of a symbol is charged.
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public enum ProtoMinCommissionType
    {
        [ProtoBuf.ProtoEnum(Name = @"CURRENCY")]
        Asset = 1,
        [ProtoBuf.ProtoEnum(Name = @"QUOTE_CURRENCY")]
        QuoteAsset = 2
    }
}

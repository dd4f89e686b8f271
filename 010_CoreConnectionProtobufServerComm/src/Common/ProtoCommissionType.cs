namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// How the trading commission rate of a symbol is given.
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public enum ProtoCommissionType
    {
        [ProtoBuf.ProtoEnum(Name = @"USD_PER_MIL_USD")]
        UsdPerMillionUsdVolume = 1,
        [ProtoBuf.ProtoEnum(Name = @"USD_PER_LOT")]
        UsdPerOneLot = 2,
        [ProtoBuf.ProtoEnum(Name = @"PERCENTAGE")]
        PercentageOfTradingVolume = 3,
        [ProtoBuf.ProtoEnum(Name = @"QUOTE_CCY_PER_LOT")]
        QuoteCurrencyPerOneLot = 4
    }
}

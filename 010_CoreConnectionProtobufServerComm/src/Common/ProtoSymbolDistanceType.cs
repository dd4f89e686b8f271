namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Unit of the protection distances of a symbol.
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public enum ProtoSymbolDistanceType
    {
        [ProtoBuf.ProtoEnum(Name = @"SYMBOL_DISTANCE_IN_POINTS")]
        PosPoints = 1,
        [ProtoBuf.ProtoEnum(Name = @"SYMBOL_DISTANCE_IN_PERCENTAGE")]
        Percents = 2
    }
}

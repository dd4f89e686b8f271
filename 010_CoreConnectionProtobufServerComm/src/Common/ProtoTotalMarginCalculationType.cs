namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// How the margins of a trader's positions add up.
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public enum ProtoTotalMarginCalculationType
    {
        [ProtoBuf.ProtoEnum(Name = @"MAX")]
        Max = 0,
        [ProtoBuf.ProtoEnum(Name = @"SUM")]
        Sum = 1,
        [ProtoBuf.ProtoEnum(Name = @"NET")]
        Net = 2
    }
}

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Unit in which the swap rates of a symbol are given.
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public enum ProtoSwapCalculationType
    {
        [ProtoBuf.ProtoEnum(Name = @"PIPS")]
        Pips = 0,
        [ProtoBuf.ProtoEnum(Name = @"PERCENTAGE")]
        Percentage = 1
    }
}

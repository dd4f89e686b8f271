namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// How the margin of a limited risk account is computed.
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public enum ProtoLimitedRiskMarginCalculationStrategy
    {
        [ProtoBuf.ProtoEnum(Name = @"ACCORDING_TO_LEVERAGE")]
        Leverage = 0,
        [ProtoBuf.ProtoEnum(Name = @"ACCORDING_TO_GSL")]
        Gsl = 1,
        [ProtoBuf.ProtoEnum(Name = @"ACCORDING_TO_GSL_AND_LEVERAGE")]
        GslAndLeverage = 2
    }
}

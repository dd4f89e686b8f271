namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Direction of a bonus change.
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public enum ProtoChangeBonusType
    {
        [ProtoBuf.ProtoEnum(Name = @"CLIENT_DEPOSIT")]
        ClientDeposit = 1,
        [ProtoBuf.ProtoEnum(Name = @"CLIENT_WITHDRAW")]
        ClientWithdraw = 2
    }
}

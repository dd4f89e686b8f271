namespace Core.Connection.Protobuf.CId.Messages
{
    /// <summary>
    /// Error codes of the hub that ask for a new sign-in.
    /// </summary>
    [ProtoBuf.ProtoContract()]
    public enum ProtoCHErrorCode
    {
        [ProtoBuf.ProtoEnum(Name = @"CH_NOT_AUTHORIZED")]
        CH_NOT_AUTHORIZED = 1,
        [ProtoBuf.ProtoEnum(Name = @"CH_AUTHORIZATION_EXPIRED")]
        CH_AUTHORIZATION_EXPIRED = 2,
        [ProtoBuf.ProtoEnum(Name = @"ACCESS_TOKEN_EXPIRED")]
        ACCESS_TOKEN_EXPIRED = 3,
        [ProtoBuf.ProtoEnum(Name = @"INVALID_REFRESH_TOKEN")]
        INVALID_REFRESH_TOKEN = 4
    }
}

namespace Core.Connection.Protobuf.Common
{
    /// <summary>
    /// Error codes common to the server families; a response carries the member's name as its
    /// error code text.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoErrorCode
    {
        [global::ProtoBuf.ProtoEnum(Name = @"ProtoOAAccountNotAuthorized")]
        ProtoOAAccountNotAuthorized = 1
    }
}

/*
 * Wire enum of four provider states numbered 1 to 4, each mapped to its own name; no member has
 * the value 0.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoJMProviderStatus
    {
        [global::ProtoBuf.ProtoEnum(Name = @"Updated")]
        Updated = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"NotUpdated")]
        NotUpdated = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"NotActivated")]
        NotActivated = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"Blocked")]
        Blocked = 4
    }
}

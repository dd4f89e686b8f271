/*
 * Wire enum with two named values, Public = 1 and Private = 2; the value 0 names no member.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoJMPrivacySettings
    {
        [global::ProtoBuf.ProtoEnum(Name = @"Public")]
        Public = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"Private")]
        Private = 2
    }
}

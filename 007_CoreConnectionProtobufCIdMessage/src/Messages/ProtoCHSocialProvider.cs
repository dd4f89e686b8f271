/*
 * Lists the social sign-in providers a login request can name, numbered from 1.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCHSocialProvider
    {
        [global::ProtoBuf.ProtoEnum(Name = @"Facebook")]
        Facebook = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"Google")]
        Google = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"Apple")]
        Apple = 3
    }
}

/*
 * Enumerates the sign-up kinds that ProtoCHPellaroAuthEvent.SignupType can hold. Values start at
 * 1, so the 0 an absent SignupType reads as matches no member.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCHPellaroSignupType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"ProtoCHIdLiveAccount")]
        ProtoCHIdLiveAccount = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"ProtoCHIdFacebook")]
        ProtoCHIdFacebook = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"ProtoCHIdGoogle")]
        ProtoCHIdGoogle = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"ProtoCHIdApple")]
        ProtoCHIdApple = 4
    }
}

/*
 * Protobuf enum of four plant states numbered 1 to 4. No member has the value 0, so a
 * default-initialized variable of this type holds no named value.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCHPlantStatus
    {
        [global::ProtoBuf.ProtoEnum(Name = @"CHPS_REGISTERED")]
        CHPS_REGISTERED = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"CHPS_MODERATED")]
        CHPS_MODERATED = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"CHPS_NOT_MODERATED")]
        CHPS_NOT_MODERATED = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"CHPS_REMOVED")]
        CHPS_REMOVED = 4
    }
}

/*
 * Protobuf enum of six follower states valued 1 to 6, each with a ProtoEnum name matching its
 * identifier. No member is 0, so default(ProtoCHStrategyFollowerStatus) is not a named state.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCHStrategyFollowerStatus
    {
        [global::ProtoBuf.ProtoEnum(Name = @"CHFS_ACTIVE")]
        CHFS_ACTIVE = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"CHFS_REVOKE_REQ")]
        CHFS_REVOKE_REQ = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"CHFS_REVOKE_SYNC")]
        CHFS_REVOKE_SYNC = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"CHFS_STOPPED")]
        CHFS_STOPPED = 4,
        [global::ProtoBuf.ProtoEnum(Name = @"CHFS_REMOVED")]
        CHFS_REMOVED = 5,
        [global::ProtoBuf.ProtoEnum(Name = @"CHFS_DORMANT")]
        CHFS_DORMANT = 6
    }
}

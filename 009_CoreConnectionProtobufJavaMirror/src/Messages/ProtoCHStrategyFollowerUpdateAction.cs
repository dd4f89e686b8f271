/*
 * Protobuf enum of created, updated and deleted actions, valued 1 to 3. Since no member is 0, the
 * type's default value matches none of them.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCHStrategyFollowerUpdateAction
    {
        [global::ProtoBuf.ProtoEnum(Name = @"FollowerUpdateActionCreated")]
        FollowerUpdateActionCreated = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"FollowerUpdateActionUpdated")]
        FollowerUpdateActionUpdated = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"FollowerUpdateActionDeleted")]
        FollowerUpdateActionDeleted = 3
    }
}

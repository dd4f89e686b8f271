/*
 * Protobuf enum of subscription update actions numbered from 1. No member is 0, so
 * default(ProtoCHNotificationSubscriptionUpdateAction) names none of them.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCHNotificationSubscriptionUpdateAction
    {
        [global::ProtoBuf.ProtoEnum(Name = @"Create")]
        Create = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"Update")]
        Update = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"Remove")]
        Remove = 3,
        [global::ProtoBuf.ProtoEnum(Name = @"Triggered")]
        Triggered = 4
    }
}

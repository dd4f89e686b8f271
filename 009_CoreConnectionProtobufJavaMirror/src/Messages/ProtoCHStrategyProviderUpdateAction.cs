/*
 * Names three update actions with wire values 1, 2 and 3. No member has the value 0, so a
 * zero-initialized value of this type matches none of them.
 */
namespace Core.Connection.Protobuf.JavaMirror.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCHStrategyProviderUpdateAction
    {
        [global::ProtoBuf.ProtoEnum(Name = @"ProtoCHStrategyProviderUpdateActionCreated")]
        ProtoCHStrategyProviderUpdateActionCreated = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"ProtoCHStrategyProviderUpdateActionUpdate")]
        ProtoCHStrategyProviderUpdateActionUpdate = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"ProtoCHStrategyProviderUpdateActionDeleted")]
        ProtoCHStrategyProviderUpdateActionDeleted = 3
    }
}

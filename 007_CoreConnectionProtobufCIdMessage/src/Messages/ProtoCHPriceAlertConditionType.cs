/*
 * Comparison direction for a price alert, which protobuf-net serializes as 1 for Greater and 2 for
 * Less.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCHPriceAlertConditionType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"Greater")]
        Greater = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"Less")]
        Less = 2
    }
}

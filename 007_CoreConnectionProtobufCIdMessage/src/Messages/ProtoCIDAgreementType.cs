/*
 * Protobuf enum of agreement kinds; Agreement travels as wire value 1.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCIDAgreementType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"Agreement")]
        Agreement = 1
    }
}

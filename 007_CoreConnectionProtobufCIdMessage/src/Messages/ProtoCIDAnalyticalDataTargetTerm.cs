/*
 * Protobuf enum with two terms: Short as wire value 1 and Long as wire value 2.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCIDAnalyticalDataTargetTerm
    {
        [global::ProtoBuf.ProtoEnum(Name = @"Short")]
        Short = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"Long")]
        Long = 2
    }
}

/*
 * A protobuf-net YES/NO enum numbered 1 and 2, so its default, zero, matches neither.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCIDPellaroCommonAnswers
    {
        [global::ProtoBuf.ProtoEnum(Name = @"YES")]
        YES = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"NO")]
        NO = 2
    }
}

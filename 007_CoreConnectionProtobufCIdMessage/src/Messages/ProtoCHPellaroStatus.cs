/*
 * Profile status values; an absent PellaroStatus reads as 0, which matches no member.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCHPellaroStatus
    {
        [global::ProtoBuf.ProtoEnum(Name = @"Confirmed")]
        Confirmed = 1
    }
}

/*
 * A protobuf-net enum with two values, 1 and 2, and no zero member.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCIDOperationSystem
    {
        [global::ProtoBuf.ProtoEnum(Name = @"Android")]
        Android = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"Ios")]
        Ios = 2
    }
}

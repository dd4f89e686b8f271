/*
 * Protobuf enum of pattern shapes: Triangle is 1, Channel is 2 and Wedge is 3. No member has value
 * 0, which is the default of an unset enum.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoCIDAutochartistType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"Triangle")]
        Triangle = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"Channel")]
        Channel = 2,
        [global::ProtoBuf.ProtoEnum(Name = @"Wedge")]
        Wedge = 3
    }
}

/*
 * Wire enum of quote sides, numbered from 1 so no member has value 0.
 */
namespace Core.Connection.Protobuf.CId.Messages
{
    [global::ProtoBuf.ProtoContract()]
    public enum ProtoQuoteType
    {
        [global::ProtoBuf.ProtoEnum(Name = @"Bid")]
        Bid = 1,
        [global::ProtoBuf.ProtoEnum(Name = @"Ask")]
        Ask = 2
    }
}

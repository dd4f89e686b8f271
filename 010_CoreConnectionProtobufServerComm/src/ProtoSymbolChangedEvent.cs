using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Operation and Id have no setters and no initializers, so they always read as default values.
    /// Only Symbol carries data. Field numbers follow the other change events.
    /// </summary>
    [ProtoBuf.ProtoContract]
    public class ProtoSymbolChangedEvent : IProtoObjectChangedEvent<ProtoSymbol>, IHasPayloadType
    {
        [ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        public ProtoCSPayloadType PayloadType { get; set; } = ProtoCSPayloadType.PROTO_SYMBOL_CHANGED_EVENT;
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        [ProtoBuf.ProtoMember(2, Name = @"symbol")]
        public ProtoSymbol Symbol { get; set; }
        public ProtoSymbol Item => Symbol;
        public ProtoCrudOperation Operation { get; }
        public long Id { get; }
    }
}

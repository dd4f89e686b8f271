using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Operation is set by the sender together with Symbol; Id is the symbol's id. Field numbers follow the other change events.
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
        public ProtoCrudOperation Operation { get; set; }
        public long Id => Symbol.SymbolId;
    }
}

using Core.Connection.Protobuf.Server.Interfaces;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Operation and Id have no setters and no initializers, so they always read as default values.
    /// Only Symbol carries data.
    /// </summary>
    public class ProtoSymbolChangedEvent : IProtoObjectChangedEvent<ProtoSymbol>
    {
        public ProtoSymbol Symbol { get; set; }
        public ProtoSymbol Item => Symbol;
        public ProtoCrudOperation Operation { get; }
        public long Id { get; }
    }
}

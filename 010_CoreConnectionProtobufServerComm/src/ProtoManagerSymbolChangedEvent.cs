/*
 * Wraps one manager symbol and the ProtoCrudOperation applied to it as a protobuf-net message. The
 * payload tag falls back to the manager-symbol-changed constant. Item is exposed only through the
 * changed-event interface, while Id reads Symbol directly. Log reports the symbol alone.
 */
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Interfaces;
using Core.Framework.Extension.Connection;

namespace Core.Connection.Protobuf.Server.Common
{
    using global::System;
    using global::System.IO;
    using global::System.Text;
    using global::ProtoBuf;
    
    [global::ProtoBuf.ProtoContract()]
    public class ProtoManagerSymbolChangedEvent : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, IProtoObjectChangedEvent<ProtoManagerSymbol>, ILoggableProtoObject
    {

        /// <summary>
        /// Lazily allocated store that keeps wire fields this contract does not declare.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_SYMBOL_CHANGED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_SYMBOL_CHANGED_EVENT;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// Field 1 is serialized only once PayloadType has been assigned; reading the getter does
        /// not count.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;
        
        [global::ProtoBuf.ProtoMember(2, Name = @"symbol", IsRequired = true)]
        public ProtoManagerSymbol Symbol { get; set; }
        
        /// <summary>
        /// Defaults to PROTO_CREATE and, being required, is written even at that value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"operation", IsRequired = true)]
        public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Only Symbol is logged, so neither Operation nor Id appears in the log output.
            protoLogger.Property(Symbol, $"{nameof(Symbol)}");
        }

        /// <summary>
        /// Explicit implementation: Item is reachable only through an IProtoObjectChangedEventBase
        /// reference and returns the same object as Symbol.
        /// </summary>
        ProtoManagerSymbol IProtoObjectChangedEventBase<ProtoManagerSymbol>.Item => Symbol;

        /// <summary>
        /// Throws NullReferenceException while Symbol is null.
        /// </summary>
        public long Id => Symbol.Id;

    }
}

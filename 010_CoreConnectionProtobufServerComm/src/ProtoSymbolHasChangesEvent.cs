/*
 * Announces, as a protobuf-net message, a set of symbol identifiers that have changes, tagged with
 * the symbol-has-changes payload type. Log writes the identifier list.
 */
using Core.Connection.Protobuf.Common;


namespace Core.Connection.Protobuf.Server.Common
{
    using global::System;
    using global::System.IO;
    using global::System.Text;
    using global::ProtoBuf;
    
    [global::ProtoBuf.ProtoContract()]
    public class ProtoSymbolHasChangesEvent : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, ILoggableProtoObject
    {

        /// <summary>
        /// Holds unknown wire fields so they are kept when the message is written again.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_SYMBOL_HAS_CHANGES_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SYMBOL_HAS_CHANGES_EVENT;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// Field 1 is written only after PayloadType has been assigned.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;
        
        /// <summary>
        /// Not initialized, so the array is null until a caller sets it or decoding finds field 2;
        /// each element is a separate long on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"symbolId")]
        public long[] SymbolId { get; set; }

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Passes the array as it stands, which may be null when no identifiers were set or
            // received.
            protoLogger.ListProperty(SymbolId, nameof(SymbolId));
        }
    }
}

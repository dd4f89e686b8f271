/*
 * Tells listeners, as a protobuf-net message, which trader lost a permission, carrying that
 * trader's identifier under the permission-lose payload tag. Both fields use nullable backing
 * values, so an unset field can be told apart from one that was set. Log reports the identifier
 * together with whether it was set.
 */
using Core.Connection.Protobuf.Common;


namespace Core.Connection.Protobuf.Server.Common
{
    using global::System;
    using global::System.IO;
    using global::System.Text;
    using global::ProtoBuf;
    
    [global::ProtoBuf.ProtoContract()]
    public class ProtoTraderPermissionLoseEvent : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, ILoggableProtoObject
    {

        /// <summary>
        /// Keeps fields not declared by this contract for round trips.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_TRADER_PERMISSION_LOSE_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_PERMISSION_LOSE_EVENT;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// Field 1 is written only after PayloadType has been assigned.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;
        
        [global::ProtoBuf.ProtoMember(2, Name = @"traderId")]
        public long TraderId
        {
            // Returns 0 when no identifier was set or received, so 0 alone does not show that the
            // field was present.
            get => __pbn__TraderId.GetValueOrDefault();
            set => __pbn__TraderId = value;
        }
        /// <summary>
        /// True after an assignment, including an assignment of 0, and protobuf-net writes field 2
        /// only then; ResetTraderId clears it.
        /// </summary>
        public bool ShouldSerializeTraderId() => __pbn__TraderId != null;
        public void ResetTraderId() => __pbn__TraderId = null;
        private long? __pbn__TraderId;

        uint IHasPayloadType.PayloadType => (uint) PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // The presence flag goes to the logger with the value, so an unset identifier can be
            // told apart from a real 0.
            protoLogger.Property(TraderId, ShouldSerializeTraderId(), $"{nameof(TraderId)}");
        }
    }
}

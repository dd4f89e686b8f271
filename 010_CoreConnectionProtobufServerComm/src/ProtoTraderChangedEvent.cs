/*
 * Wraps one trader and the ProtoCrudOperation applied to it as a protobuf-net message. The payload
 * tag falls back to the trader-changed constant. Item is implemented explicitly and returns
 * Trader, and Id reads the trader's identifier through an interface cast. Log reports the
 * operation and the trader.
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
    public class ProtoTraderChangedEvent : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, IProtoObjectChangedEvent<ProtoTrader>, ILoggableProtoObject
    {

        /// <summary>
        /// Created on first use to hold undeclared fields from the wire.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_TRADER_CHANGED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_CHANGED_EVENT;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// Only an explicit assignment to PayloadType makes protobuf-net write field 1;
        /// ResetPayloadType undoes that.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;
        
        [global::ProtoBuf.ProtoMember(2, Name = @"trader", IsRequired = true)]
        public ProtoTrader Trader { get; set; }
        
        /// <summary>
        /// Required, so the initial PROTO_CREATE is written unless a caller sets another operation
        /// first.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"operation", IsRequired = true)]
        public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Id is not logged, so logging does not dereference Trader for an identifier.
            protoLogger
                .Property(Operation, $"{nameof(Operation)}")
                .Property(Trader, $"{nameof(Trader)}");
        }

        /// <summary>
        /// Explicit implementation keeps Item off the public surface; it is the same object as
        /// Trader.
        /// </summary>
        ProtoTrader IProtoObjectChangedEventBase<ProtoTrader>.Item => Trader;

        /// <summary>
        /// The cast is needed because Item is explicit, and it throws while Trader is null.
        /// </summary>
        public long Id => ((IProtoObjectChangedEventBase<ProtoTrader>)this).Item.Id;
    }
}

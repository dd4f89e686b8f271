/*
 * Wraps one dynamic leverage object and the ProtoCrudOperation applied to it as a protobuf-net
 * message. The payload tag defaults to the dynamic-leverage-changed constant. Item and Id expose
 * the leverage through the changed-event interface, and Log writes the identifier and the object.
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
    public class ProtoDynamicLeverageChangedEvent : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, IProtoObjectChangedEvent<ProtoDynamicLeverage>, ILoggableProtoObject
    {

        /// <summary>
        /// Unknown fields read from the wire are stored here, so rewriting a decoded message keeps
        /// them.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_DYNAMIC_LEVERAGE_CHANGED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_DYNAMIC_LEVERAGE_CHANGED_EVENT;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// Field 1 is written only when the backing nullable holds a value; reading PayloadType
        /// alone never sets it.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;
        
        /// <summary>
        /// Required members are written even when they hold a default value; field numbers 1 to 3
        /// are the wire identity and must not change.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"leverage", IsRequired = true)]
        public ProtoDynamicLeverage Leverage { get; set; }
        
        [global::ProtoBuf.ProtoMember(3, Name = @"operation", IsRequired = true)]
        public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

        /// <summary>
        /// Listeners that only know IHasPayloadType get the enum as a raw uint.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Id is logged first and reads Leverage.Id, so logging an event with no Leverage
            // throws before anything is written.
            protoLogger.Property(Id, $"{nameof(Id)}")
                .Property(Item, $"{nameof(Item)}");
        }

        public long Id => Item.Id;

        public ProtoDynamicLeverage Item => Leverage;
    }
}

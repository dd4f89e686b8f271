/*
 * Wraps one manager and the ProtoCrudOperation applied to it as a protobuf-net message. The
 * payload tag defaults to the manager-changed constant when unset. Item is an explicit interface
 * member returning Manager, and Id reads the manager's identifier through it. Log reports Id, the
 * operation and the manager.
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
    public class ProtoManagerChangedEvent : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, IProtoObjectChangedEvent<ProtoManager>, ILoggableProtoObject
    {

        /// <summary>
        /// Unknown fields decoded from the wire are stored here and written again on serialization.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_MANAGER_CHANGED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_MANAGER_CHANGED_EVENT;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// protobuf-net writes field 1 only when this returns true, which happens after an explicit
        /// assignment and stops after ResetPayloadType.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;
        
        [global::ProtoBuf.ProtoMember(2, Name = @"manager", IsRequired = true)]
        public ProtoManager Manager { get; set; }

        /// <summary>
        /// Starts as PROTO_CREATE. Because the member is required, that value is always sent, so
        /// callers reporting another operation must set it before serializing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"operation", IsRequired = true)]
        public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

        /// <summary>
        /// The enum is exposed as uint to code that only knows IHasPayloadType.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // The first call reads Id, which dereferences Manager, so an event without a Manager
            // throws here.
            protoLogger
                .Property(Id, $"{nameof(Id)}")
                .Property(Operation, $"{nameof(Operation)}")
                .Property(Manager, $"{nameof(Manager)}");
        }

        ProtoManager IProtoObjectChangedEventBase<ProtoManager>.Item => Manager;

        /// <summary>
        /// The cast reaches the explicitly implemented Item, because the class itself has no public
        /// Item member.
        /// </summary>
        public long Id => ((IProtoObjectChangedEventBase<ProtoManager>)this).Item.Id;
    }
}

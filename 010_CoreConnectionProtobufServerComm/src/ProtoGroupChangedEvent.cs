/*
 * Wraps one group and the ProtoCrudOperation applied to it as a protobuf-net message. The payload
 * tag falls back to the group-changed constant. Item is implemented explicitly, so code holding
 * the concrete type reaches the group through Group, and Id through an interface cast. Log writes
 * the identifier, the operation and the group, in that order.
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
    public class ProtoGroupChangedEvent : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, IProtoObjectChangedEvent<ProtoGroup>, ILoggableProtoObject
    {

        /// <summary>
        /// Holds undeclared fields decoded from the wire so they are written back out.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GROUP_CHANGED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GROUP_CHANGED_EVENT;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// Returns true only after PayloadType was assigned, which is when protobuf-net writes
        /// field 1.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;
        
        /// <summary>
        /// Required, so the group is always written; Id depends on it being non-null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"group", IsRequired = true)]
        public ProtoGroup Group { get; set; }
        
        [global::ProtoBuf.ProtoMember(3, Name = @"operation", IsRequired = true)]
        public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

        /// <summary>
        /// The enum is cast to uint for code that only knows IHasPayloadType.
        /// </summary>
        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Id comes first in the chain and dereferences Group, so a null Group throws before
            // Operation or Group are logged.
            protoLogger
                .Property(Id, $"{nameof(Id)}")
                .Property(Operation, $"{nameof(Operation)}")
                .Property(Group, $"{nameof(Group)}");
        }

        /// <summary>
        /// Explicit implementation hides Item from the class's own members; reaching it needs an
        /// IProtoObjectChangedEventBase reference.
        /// </summary>
        ProtoGroup IProtoObjectChangedEventBase<ProtoGroup>.Item => Group;

        /// <summary>
        /// The cast goes through the hidden Item, which returns Group, so Id equals Group.Id.
        /// </summary>
        public long Id => ((IProtoObjectChangedEventBase<ProtoGroup>)this).Item.Id;
    }
}

/*
 * Wraps one report as a protobuf-net message with only two wire fields, the payload tag and the
 * report. Unlike the sibling events, Operation is not serialized and always reads PROTO_UPDATE.
 * Item, Id and Operation satisfy the changed-event interface, and Log reports all three.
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
    public class ProtoReportChangedEvent : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, IProtoObjectChangedEvent<ProtoReport>, ILoggableProtoObject
    {

        /// <summary>
        /// Undeclared wire fields, including any field 3 sent by a peer, land here rather than in
        /// Operation.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_REPORT_CHANGED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_REPORT_CHANGED_EVENT;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// Field 1 is written only after PayloadType is explicitly set.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;
        
        /// <summary>
        /// Required, so the report is always written; Id dereferences it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"report", IsRequired = true)]
        public ProtoReport Report { get; set; }

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Id is read first, so a null Report throws before anything is logged; Operation is
            // always logged as PROTO_UPDATE.
            protoLogger
                .Property(Id, $"{nameof(Id)}")
                .Property(Operation, $"{nameof(Operation)}")
                .Property(Report, $"{nameof(Report)}");
        }

        /// <summary>
        /// Reads through the interface's Item, which here is the public Item returning Report.
        /// </summary>
        public long Id => ((IProtoObjectChangedEventBase<ProtoReport>)this).Item.Id;

        public ProtoReport Item => Report;

        /// <summary>
        /// Carries no ProtoMember attribute, so it is neither sent nor read, and every report event
        /// reports an update.
        /// </summary>
        public ProtoCrudOperation Operation => ProtoCrudOperation.PROTO_UPDATE;
    }
}

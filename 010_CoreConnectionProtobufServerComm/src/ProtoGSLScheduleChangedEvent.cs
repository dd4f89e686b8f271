/*
 * Wraps one GSL schedule and the ProtoCrudOperation applied to it as a protobuf-net message. The
 * payload tag falls back to the schedule-changed constant. Item and Id expose the schedule through
 * the changed-event interface, and Log records the schedule and the operation.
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
    public class ProtoGSLScheduleChangedEvent : global::ProtoBuf.IExtensible, Core.Connection.Protobuf.Common.IHasPayloadType, IProtoObjectChangedEvent<ProtoGSLSchedule>, ILoggableProtoObject
    {

        /// <summary>
        /// Lazily created store for wire fields this contract does not declare.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
        
        [global::ProtoBuf.ProtoMember(1, Name = @"payloadType")]
        [global::System.ComponentModel.DefaultValue(ProtoCSPayloadType.PROTO_GSL_SCHEDULE_CHANGED_EVENT)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_GSL_SCHEDULE_CHANGED_EVENT;
            set => __pbn__PayloadType = value;
        }
        /// <summary>
        /// protobuf-net consults this, so field 1 is omitted until PayloadType is assigned, and
        /// ResetPayloadType omits it again.
        /// </summary>
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        private ProtoCSPayloadType? __pbn__PayloadType;
        
        [global::ProtoBuf.ProtoMember(2, Name = @"schedule", IsRequired = true)]
        public ProtoGSLSchedule Schedule { get; set; }

        /// <summary>
        /// A new event reports PROTO_CREATE until Operation is assigned. Because the member is
        /// required, that value is written even though it is the initializer.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name = @"operation", IsRequired = true)]
        public ProtoCrudOperation Operation { get; set; } = ProtoCrudOperation.PROTO_CREATE;

        uint IHasPayloadType.PayloadType => (uint)PayloadType;

        public void Log(IProtoLogBuilder protoLogger)
        {
            // Only Schedule and Operation are logged. Id is not read here, so logging does not
            // throw for a null Schedule from Id.
            protoLogger.Property(Schedule, $"{nameof(Schedule)}")
                .Property(Operation, $"{nameof(Operation)}");
        }

        /// <summary>
        /// Reads Schedule directly, so Id throws NullReferenceException while Schedule is null.
        /// </summary>
        public long Id => Schedule.Id;

        public ProtoGSLSchedule Item => Schedule;
    }
}

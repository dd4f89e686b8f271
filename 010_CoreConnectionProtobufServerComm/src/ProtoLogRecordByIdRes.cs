/*
 * Returns a single ProtoLogRecord in field 2, with field 1 tagging the message kind; Log writes
 * only the record to a log builder.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Core.Connection.Protobuf.Server.Common
{
    using ProtoBuf;
    using Connection.Protobuf.Common;

    [ProtoContract]
    public class ProtoLogRecordByIdRes : IExtensible, IHasPayloadType, ILoggableProtoObject
    {
        private IExtension _pbn__extensionData;

        private ProtoCSPayloadType? _PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(
            ref _pbn__extensionData,
            createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_LOG_RECORD_BY_ID_RES)]
        public ProtoCSPayloadType PayloadType
        {
            // Falls back to PROTO_LOG_RECORD_BY_ID_RES when nothing was set, so a received message
            // without field 1 still reports its own kind.
            get => _PayloadType.GetValueOrDefault(ProtoCSPayloadType.PROTO_LOG_RECORD_BY_ID_RES);
            set => _PayloadType = value;
        }

        public bool ShouldSerializePayloadType() => _PayloadType != null;

        /// <summary>
        /// Clearing the backing field stops field 1 from being written and restores the default
        /// reading.
        /// </summary>
        public void ResetPayloadType() => _PayloadType = null;

        [ProtoMember(2, Name = @"logRecord", IsRequired = true)]
        public ProtoLogRecord LogRecord { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        public void Log(IProtoLogBuilder protoLogger) => protoLogger.Property(LogRecord, nameof(LogRecord));
    }
}

using ProtoBuf;

namespace Core.Connection.Protobuf.Common
{
    [ProtoContract]
    public class ProtoErrorRes : IExtensible, IHasPayloadType, ILoggableProtoObject, IErrorResponse
    {
        private IExtension __pbn__extensionData;
        private ProtoPayloadType? __pbn__PayloadType;
        private string __pbn__Description;
        private ulong? __pbn__MaintenanceEndTimestamp;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoPayloadType.ERROR_RES)]
        public ProtoPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoPayloadType.ERROR_RES; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, Name = @"errorCode", IsRequired = true)]
        public string ErrorCode { get; set; }

        [ProtoMember(3, Name = @"description")]
        [System.ComponentModel.DefaultValue("")]
        public string Description { get => __pbn__Description ?? ""; set => __pbn__Description = value; }
        public bool ShouldSerializeDescription() => __pbn__Description != null;
        public void ResetDescription() => __pbn__Description = null;

        [ProtoMember(4, Name = @"maintenanceEndTimestamp")]
        public ulong MaintenanceEndTimestamp { get => __pbn__MaintenanceEndTimestamp ?? default; set => __pbn__MaintenanceEndTimestamp = value; }
        public bool ShouldSerializeMaintenanceEndTimestamp() => __pbn__MaintenanceEndTimestamp != null;
        public void ResetMaintenanceEndTimestamp() => __pbn__MaintenanceEndTimestamp = null;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
        public void Log(IProtoLogBuilder protoLogger)
        {
            protoLogger.Property(this.ErrorCode, "ErrorCode")
                .Property(this.Description, ShouldSerializeDescription(), "Description")
                .Property(this.MaintenanceEndTimestamp, ShouldSerializeMaintenanceEndTimestamp(), "MaintenanceEndTimestamp");
        }
    }
}

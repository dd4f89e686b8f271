using ProtoBuf;

namespace Core.Connection.Protobuf.Common
{
    [ProtoContract]
    public class ProtoPingReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoPayloadType? __pbn__PayloadType;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoPayloadType.PING_REQ)]
        public ProtoPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoPayloadType.PING_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, Name = @"timestamp", IsRequired = true)]
        public ulong Timestamp { get; set; }
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}

namespace Core.Connection.Protobuf.Common
{
    [global::ProtoBuf.ProtoContractAttribute()]
    public class ProtoMessage : global::ProtoBuf.IExtensible, IHasPayloadType
    {
        private global::ProtoBuf.IExtension __pbn__extensionData;
        private byte[] __pbn__Payload;
        private string __pbn__ClientMsgId;
        public const int SelfPayloadType = 5;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [global::ProtoBuf.ProtoMemberAttribute(1, Name = @"payloadType", IsRequired = true)]
        public uint PayloadType { get; set; }

        [global::ProtoBuf.ProtoMemberAttribute(2, Name = @"payload")]
        public byte[] Payload { get => __pbn__Payload; set => __pbn__Payload = value; }
        public bool ShouldSerializePayload() => __pbn__Payload != null;
        public void ResetPayload() => __pbn__Payload = null;

        [global::ProtoBuf.ProtoMemberAttribute(3, Name = @"clientMsgId")]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string ClientMsgId { get => __pbn__ClientMsgId ?? ""; set => __pbn__ClientMsgId = value; }
        public bool ShouldSerializeClientMsgId() => __pbn__ClientMsgId != null;
        public void ResetClientMsgId() => __pbn__ClientMsgId = null;
        uint IHasPayloadType.PayloadType => SelfPayloadType;

    }

}

using ProtoBuf;

namespace Core.Connection.Protobuf.Common
{
    [ProtoContract]
    public class ProtoRegisterCServerConnectionReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        private ProtoPayloadType? __pbn__PayloadType;
        private string __pbn__PasswordHash;
        private string __pbn__Token;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        [ProtoMember(1, Name = @"payloadType")]
        [System.ComponentModel.DefaultValue(ProtoPayloadType.REGISTER_CSERVER_CONNECTION_REQ)]
        public ProtoPayloadType PayloadType { get => __pbn__PayloadType ?? ProtoPayloadType.REGISTER_CSERVER_CONNECTION_REQ; set => __pbn__PayloadType = value; }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;
        [ProtoMember(2, Name = @"productId", IsRequired = true)]
        public string ProductId { get; set; }

        [ProtoMember(3, Name = @"traderLogin", IsRequired = true)]
        public long TraderLogin { get; set; }

        [ProtoMember(4, Name = @"passwordHash")]
        [System.ComponentModel.DefaultValue("")]
        public string PasswordHash { get => __pbn__PasswordHash ?? ""; set => __pbn__PasswordHash = value; }
        public bool ShouldSerializePasswordHash() => __pbn__PasswordHash != null;
        public void ResetPasswordHash() => __pbn__PasswordHash = null;

        [ProtoMember(5, Name = @"token")]
        [System.ComponentModel.DefaultValue("")]
        public string Token { get => __pbn__Token ?? ""; set => __pbn__Token = value; }
        public bool ShouldSerializeToken() => __pbn__Token != null;
        public void ResetToken() => __pbn__Token = null;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}

/*
 * A response contract carrying the payload tag, a required sessionId string on field 2, and an
 * optional cHubId string on field 3.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCHGetSessionIdRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CH_GET_SESSION_ID_RES)]
        public ProtoCHPayloadType PayloadType
        {
            // If field 1 was absent, this reads as the response's constant.
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CH_GET_SESSION_ID_RES;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// This field is required, so protobuf-net writes it on every serialization. The
        /// auto-property starts as null.
        /// </summary>
        [ProtoMember(2, Name = "sessionId", IsRequired = true)]
        public string SessionId { get; set; }

        private string __pbn__CHubId;
        [ProtoMember(3, Name = "cHubId")]
        [DefaultValue("")]
        public string CHubId { get => this.__pbn__CHubId ?? ""; set => this.__pbn__CHubId = value; }
        public bool ShouldSerializeCHubId() => this.__pbn__CHubId != null;
        public void ResetCHubId() => this.__pbn__CHubId = null;

        /// <summary>
        /// The conversion is checked, so a negative tag throws OverflowException.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}

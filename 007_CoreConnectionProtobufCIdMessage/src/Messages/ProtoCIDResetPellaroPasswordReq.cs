/*
 * Asks for a password reset with a required email and an optional broker name, alongside the
 * payload type tag. Optional members pair a nullable backing field with ShouldSerialize and Reset
 * methods. protobuf-net uses these to write a field only when it was explicitly set.
 */
using ProtoBuf;
using System.ComponentModel;
using Core.Connection.Protobuf.Common;

namespace Core.Connection.Protobuf.CId.Messages
{
    [ProtoContract]
    public class ProtoCIDResetPellaroPasswordReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref this.__pbn__extensionData, createIfMissing);

        private ProtoCHPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = "payloadType")]
        [DefaultValue(ProtoCHPayloadType.CID_RESET_PELLARO_PASSWORD_REQ)]
        public ProtoCHPayloadType PayloadType
        {
            get => this.__pbn__PayloadType ?? ProtoCHPayloadType.CID_RESET_PELLARO_PASSWORD_REQ;
            set => this.__pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => this.__pbn__PayloadType != null;
        public void ResetPayloadType() => this.__pbn__PayloadType = null;

        /// <summary>
        /// Marked required, so protobuf-net always emits field 2 even if it holds the default
        /// value.
        /// </summary>
        [ProtoMember(2, Name = "email", IsRequired = true)]
        public string Email { get; set; }

        /// <summary>
        /// Null means the broker name was never set. This is different from an explicit empty
        /// string, which does get written.
        /// </summary>
        private string __pbn__BrokerName;
        [ProtoMember(3, Name = "brokerName")]
        [DefaultValue("")]
        public string BrokerName { get => this.__pbn__BrokerName ?? ""; set => this.__pbn__BrokerName = value; }
        /// <summary>
        /// Writes field 3 only when a value was assigned, even if that value is "".
        /// </summary>
        public bool ShouldSerializeBrokerName() => this.__pbn__BrokerName != null;
        public void ResetBrokerName() => this.__pbn__BrokerName = null;

        /// <summary>
        /// Throws OverflowException for a negative tag value rather than wrapping.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)this.PayloadType);
    }
}

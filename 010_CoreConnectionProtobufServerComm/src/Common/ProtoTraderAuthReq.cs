/*
 * Builds the sign-in request that carries a trader's login and password hash, with broker name and
 * product id as optional extras, and reports its payload type through IHasPayloadType.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Signs a trader in with login and password hash.
    /// </summary>
    [ProtoContract]
    public class ProtoTraderAuthReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// The getter falls back to PROTO_TRADER_AUTH_REQ, so the message names its own type even
        /// when field 1 was never set and ShouldSerializePayloadType keeps it off the wire.
        /// </summary>
        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_TRADER_AUTH_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_AUTH_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"login")]
        public long Login { get; set; }

        /// <summary>
        /// Unlike the optional strings, this has no fallback and stays null until assigned.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"passwordHash")]
        public string PasswordHash { get; set; }

        /// <summary>
        /// This is optional and reads as an empty string when unset.
        /// </summary>
        private string __pbn__BrokerName;
        [ProtoMember(4, Name = @"brokerName")]
        [DefaultValue("")]
        public string BrokerName
        {
            get => __pbn__BrokerName ?? "";
            set => __pbn__BrokerName = value;
        }
        public bool ShouldSerializeBrokerName() => __pbn__BrokerName != null;
        public void ResetBrokerName() => __pbn__BrokerName = null;

        private string __pbn__ProductId;
        [ProtoMember(5, Name = @"productId")]
        [DefaultValue("")]
        public string ProductId
        {
            get => __pbn__ProductId ?? "";
            set => __pbn__ProductId = value;
        }
        public bool ShouldSerializeProductId() => __pbn__ProductId != null;
        public void ResetProductId() => __pbn__ProductId = null;

        /// <summary>
        /// The checked cast throws OverflowException if PayloadType holds a negative value, instead
        /// of wrapping it to a large uint.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}

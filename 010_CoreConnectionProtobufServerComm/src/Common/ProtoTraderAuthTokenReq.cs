/*
 * Builds a token-based sign-in request. Login and token are required; broker, plant, environment,
 * product and application type are optional strings. The payload type defaults to
 * PROTO_TRADER_AUTH_TOKEN_REQ and is exposed as a uint through IHasPayloadType.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Signs a trader in with a token from the CId hub.
    /// </summary>
    [ProtoContract]
    public class ProtoTraderAuthTokenReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// The getter falls back to PROTO_TRADER_AUTH_TOKEN_REQ while the field is null, and
        /// ShouldSerializePayloadType keeps field 1 off the wire until a value is assigned. The
        /// DefaultValue attribute names the same member.
        /// </summary>
        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_TRADER_AUTH_TOKEN_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_AUTH_TOKEN_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// IsRequired makes protobuf-net write Login and Token on every serialization, and Login is
        /// written even when 0.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"login")]
        public long Login { get; set; }

        /// <summary>
        /// Token has no fallback: it stays null until assigned, unlike the optional strings below.
        /// </summary>
        [ProtoMember(3, IsRequired = true, Name = @"token")]
        public string Token { get; set; }

        /// <summary>
        /// All five optional strings read as an empty string when unset. Each is written only once
        /// assigned, even with an empty string, and its Reset method returns it to absent.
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

        private string __pbn__PlantId;
        [ProtoMember(5, Name = @"plantId")]
        [DefaultValue("")]
        public string PlantId
        {
            get => __pbn__PlantId ?? "";
            set => __pbn__PlantId = value;
        }
        public bool ShouldSerializePlantId() => __pbn__PlantId != null;
        public void ResetPlantId() => __pbn__PlantId = null;

        /// <summary>
        /// The request has its own Environment field, separate from the one in
        /// ProtoTraderAuthTokenRes, and nothing here copies one into the other.
        /// </summary>
        private string __pbn__Environment;
        [ProtoMember(6, Name = @"environment")]
        [DefaultValue("")]
        public string Environment
        {
            get => __pbn__Environment ?? "";
            set => __pbn__Environment = value;
        }
        public bool ShouldSerializeEnvironment() => __pbn__Environment != null;
        public void ResetEnvironment() => __pbn__Environment = null;

        private string __pbn__ProductId;
        [ProtoMember(7, Name = @"productId")]
        [DefaultValue("")]
        public string ProductId
        {
            get => __pbn__ProductId ?? "";
            set => __pbn__ProductId = value;
        }
        public bool ShouldSerializeProductId() => __pbn__ProductId != null;
        public void ResetProductId() => __pbn__ProductId = null;

        private string __pbn__ApplicationType;
        [ProtoMember(8, Name = @"applicationType")]
        [DefaultValue("")]
        public string ApplicationType
        {
            get => __pbn__ApplicationType ?? "";
            set => __pbn__ApplicationType = value;
        }
        public bool ShouldSerializeApplicationType() => __pbn__ApplicationType != null;
        public void ResetApplicationType() => __pbn__ApplicationType = null;

        /// <summary>
        /// The cast is checked: a negative PayloadType throws OverflowException rather than turning
        /// into a large uint.
        /// </summary>
        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}

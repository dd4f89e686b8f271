/*
 * Carries the signed-in trader's account back to the client. It holds a payload type that defaults
 * to PROTO_READY_ACCOUNT_RES and a required ProtoTrader in field 2.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The signed-in trader's account.
    /// </summary>
    [ProtoContract]
    public class ProtoReadyAccountRes : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        /// <summary>
        /// The field is nullable so that an unset type is not written, while the getter still
        /// reports PROTO_READY_ACCOUNT_RES.
        /// </summary>
        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_READY_ACCOUNT_RES)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_READY_ACCOUNT_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// This property has no ShouldSerialize or Reset method, so its only unset state is null.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"trader")]
        public ProtoTrader Trader { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}

/*
 * Builds a subscription to the spot timestamps of one symbol. It holds a payload type that
 * defaults to PROTO_SUBSCRIBE_SPOT_TIMESTAMP_REQ, a required symbol id and an optional indefinite
 * flag.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Subscribes to the spot timestamps of one symbol.
    /// </summary>
    [ProtoContract]
    public class ProtoSubscribeSpotTimestampReq : IExtensible, IHasPayloadType
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_SUBSCRIBE_SPOT_TIMESTAMP_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_SUBSCRIBE_SPOT_TIMESTAMP_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        /// <summary>
        /// The symbol id is required, so it is written even when it is 0. Assign it before sending.
        /// </summary>
        [ProtoMember(2, IsRequired = true, Name = @"symbolId")]
        public long SymbolId { get; set; }

        /// <summary>
        /// The flag has three states: never set (not written, reads false), set to false (written
        /// as false) and set to true. ResetIndefinite returns it to the first state.
        /// </summary>
        private bool? __pbn__Indefinite;
        [ProtoMember(3, Name = @"indefinite")]
        public bool Indefinite
        {
            get => __pbn__Indefinite ?? default;
            set => __pbn__Indefinite = value;
        }
        public bool ShouldSerializeIndefinite() => __pbn__Indefinite != null;
        public void ResetIndefinite() => __pbn__Indefinite = null;

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);
    }
}

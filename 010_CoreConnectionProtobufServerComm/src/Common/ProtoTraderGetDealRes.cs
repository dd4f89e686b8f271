/*
 * Carries the server's reply that holds a single deal, as a protobuf-net contract. The type tag,
 * the deal and any unknown fields travel together. Generic reply handling reaches the deal through
 * Response and reads the numeric tag through IHasPayloadType.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using Core.Connection.Protobuf.Server.Interfaces;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// The deal asked for.
    /// </summary>
    [ProtoContract]
    public class ProtoTraderGetDealRes : IExtensible, IHasPayloadType, IResponseContainer<ProtoDeal>
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_TRADER_GET_DEAL_RES)]
        public ProtoCSPayloadType PayloadType
        {
            // An unset field reads as this reply's own type tag, so a freshly built object reports
            // the right type without anyone assigning it.
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_GET_DEAL_RES;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, Name = @"deal")]
        public ProtoDeal Deal { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        public ProtoDeal Response => Deal;
    }
}

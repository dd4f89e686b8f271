/*
 * Asks for one price snapshot by id. The id lives in field 2 and can also be reached through Id,
 * so code written against IRequestableById can fill in any such request without knowing its field
 * names.
 */
using System.ComponentModel;
using Core.Connection.Protobuf.Common;
using ProtoBuf;
using Core.Connection.Protobuf.Server.Interfaces;

namespace Core.Connection.Protobuf.Server.Common
{
    /// <summary>
    /// Asks for the price snapshot a deal was filled against.
    /// </summary>
    [ProtoContract]
    public class ProtoTraderGetPriceSnapshotReq : IExtensible, IHasPayloadType, IRequestableById<ProtoTraderGetPriceSnapshotReq>
    {
        private IExtension __pbn__extensionData;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);

        private ProtoCSPayloadType? __pbn__PayloadType;
        [ProtoMember(1, Name = @"payloadType")]
        [DefaultValue(ProtoCSPayloadType.PROTO_TRADER_GET_PRICE_SNAPSHOT_REQ)]
        public ProtoCSPayloadType PayloadType
        {
            get => __pbn__PayloadType ?? ProtoCSPayloadType.PROTO_TRADER_GET_PRICE_SNAPSHOT_REQ;
            set => __pbn__PayloadType = value;
        }
        public bool ShouldSerializePayloadType() => __pbn__PayloadType != null;
        public void ResetPayloadType() => __pbn__PayloadType = null;

        [ProtoMember(2, IsRequired = true, Name = @"priceSnapshotId")]
        public long PriceSnapshotId { get; set; }

        uint IHasPayloadType.PayloadType => checked((uint)PayloadType);

        /// <summary>
        /// Reads and writes the same value as PriceSnapshotId with no separate storage, so setting
        /// Id to 42 puts 42 in field 2.
        /// </summary>
        public long Id { get => PriceSnapshotId; set => PriceSnapshotId = value; }
    }
}
